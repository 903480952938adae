/*
 * Welcome page of the import wizard where the user enters the source. The text box binds to
 * urlToImportFrom, which trims the value into the shared model and asks the parent to refresh.
 * CheckIsValid accepts either a valid web address or a path to an existing local folder.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Websites.UI.Importing.Content;

public sealed partial class WebsiteImportWizardWelcomeComponent : RalvenorComponentBase
{
	private bool _insideUpdateUi;
	private DxTextBox? urlTextBox;

	[Parameter] public WebsiteImportWizardComponentModel Model { get; set; } = null!;
	[Parameter] public EventCallback NeedUpdateUi { get; set; }

	[Inject] private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// The flag blocks re-entrant calls; because the callback is not awaited, it covers only the
	/// synchronous start of the invocation.
	/// </summary>
	private void updateUi()
	{
		if (_insideUpdateUi)
		{
			return;
		}
		
		_insideUpdateUi = true;
		try
		{
			_ = NeedUpdateUi.InvokeAsync();
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}
	
	/// <summary>
	/// With no model, the getter returns an empty string and the setter ignores the input.
	/// </summary>
	private string urlToImportFrom
	{
		get => Model?.UrlToImportFrom ?? string.Empty;
		set
		{
			if (Model != null)
			{
				// Trimmed before storing, so " example.com " is saved and validated as
				// "example.com".
				Model.UrlToImportFrom = value.Trim();
				updateUi();
			}
		}
	}

	/// <summary>
	/// The message store may be null, in which case only the boolean result is reported.
	/// </summary>
	public bool CheckIsValid(ValidationMessageStore? ms)
	{
		var url = urlToImportFrom;
		var ok = NorvoFen.Main.Project.PublishingSettings.WwwHelper.IsValidEnteredWwwAddress(url)
		         || (NorvoFen.RuntimeBase.Files.ProducerFileHelper.IsFilePath(url) && System.IO.Directory.Exists(url))
		         ;

		if (!ok)
		{
			ms?.Add(() => urlToImportFrom, "Ungültige URL.");
			return false;
		}

		ms?.Clear(() => urlToImportFrom);
		return true;
	}

	public void SaveChanges()
	{
	}

	private void HelpWhatToImport()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'import-website-what-is-this'.",
			() => MainHost.Instance.ExecuteOnlineCommand("import-website-what-is-this"));
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		// Focuses only on the first render, and only once the text box reference has been
		// captured.
		if (firstRender && urlTextBox != null)
		{
			await urlTextBox.FocusAsync();
		}
	}
}
