using NorvoFen.Main.Display.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.FormControl;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Controls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.Websites.UI.Configuration.Content;

public sealed partial class ExtraMenuLinkSelectComponent : RalvenorComponentBase
{

	#region Life Cycle Public Methods

	// indicates whether the tooltip text has been set once.
	private bool _everSetText;

	#endregion Life Cycle Public Methods

	#region Dependency Injection

	/// <summary>
	/// Marks the component as <see cref="Enabled"/> or denies changes.
	/// </summary>
	[Parameter]
	public bool Enabled { get; set;} = true;

	#endregion Dependency Injection


	#region Fields

	private string tooltipText;

	private string _lastEditUrl;

	private UrlEnterResult result;

	private string _text;

	#endregion Fields

	#region Life Cycle Non-Public Methods

	/// <summary>
	/// Called in case of parameters update.
	/// </summary>
	/// <returns>a task object.</returns>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// The tooltip is derived from Result on every parameter set; checkSetText only reloads it
		// when the Result URL has changed.
		if (!_everSetText)
		{
			_everSetText = true;
		}
		checkSetText();
	}

	[Inject]
	MainFormContext Context
	{
		get;
		set;
	}

	[Parameter]
	public UrlEnterResult Result
	{
		get
		{
			return result;
		}
		set
		{
			// Compared by JSON content rather than by reference, so a parent passing an equal but
			// new object back does not raise ResultChanged again and loop.
			if (!NorvoFenJsonHelper.EqualsAsJson(result, value))
			{
				result = value;
				// Not awaited: the setter cannot be async, so the parent's handler runs without
				// this setter waiting for it.
				ResultChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public string Text
	{
		get
		{
			return _text;
		}
		set
		{
			// Ordinal, case-sensitive comparison; a change only in letter case still counts as a
			// change and raises TextChanged.
			if (!string.Equals(_text, value))
			{
				_text = value;
				TextChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<UrlEnterResult> ResultChanged
	{
		get;
		set;
	}

	[Parameter]
	public EventCallback<string> TextChanged
	{
		get;
		set;
	}

	/// <summary>
	/// Additional HTML attributes, given by user.
	/// </summary>
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object> AdditionalAttributes
	{
		get;
		set;
	}

	private string CssClass
	{
		get
		{
			// With no class attribute the interpolation leaves a trailing space, which Trim
			// removes, giving just "w-100".
			return ($"w-100 {AdditionalAttributes.SafeGetValue("class", null)}".Trim());
		}
	}

	private async Task SelectUrl()
	{
		UrlEnterInformation current = new UrlEnterInformation
		{
			Url = Result?.Url,
			Target = Result?.Target,
			NoFollow = Result?.NoFollow ?? false,
			// in diesem Fall interpretiere Target=self als "gleiches Fenster wie Opener", anstatt "Target Frame ist self".
			ReturnSameWindowAsTargetSelf = true,
			HasNoLinkButton = true
		};

		// fordere Hyperlink-Eingabe an.
		ModalResult result = await SelectInsertUrlHyperLinkComponentHelper.ShowSelectInsertUrlHyperLinkComponent(Modal, current);
		
		// OK gedrückt?
		if (result.Confirmed)
		{
			SelectInsertUrlHyperLinkComponentResult res = result.GetData<SelectInsertUrlHyperLinkComponentResult>();
			// A confirmed dialog with no result data sets Result to null, which clears the link.
			Result = res?.Result;			
			checkSetText();
			await InvokeAsync(StateHasChanged);
		}
	}

	private void checkSetText()
	{
		bool text_changed = _lastEditUrl != Result?.Url;

		// By operator precedence this reads (unchanged and no last URL) or (no current URL); an
		// empty Result URL always forces the tooltip comparison.
		if (!text_changed && (string.IsNullOrEmpty(_lastEditUrl))
				|| (string.IsNullOrEmpty(Result?.Url)))
		{
			text_changed = tryConvertToInternalUrl(tooltipText) != Result?.Url;
		}

		// Text auch tatsächlich irgendwie beinflussen?
		if (text_changed)
		{
			_lastEditUrl = Result?.Url;

			string prev_inner = tooltipText;
			string new_inner = tryConvertToBeautyUrl(Result?.Url);
			if (prev_inner != new_inner)
			{
				tooltipText = new_inner;
			}
		}
	}

	/// <summary>
	/// Tries to convert the URL to a user-understandable beauty URL.
	/// </summary>
	/// <param name="internalUrl">The URL to handle.</param>
	/// <returns>The beauty text or null.</returns>
	private static string tryConvertToBeautyUrl(string internalUrl)
	{
		// empty URL?
		if (string.IsNullOrEmpty(internalUrl))
		{
			return internalUrl;
		}

		if (internalUrl.IndexOf("oid://", StringComparison.Ordinal) == 0)
		{
			return WebHelper.GetUserReadableObjectName(internalUrl, MainHost.Instance.Project);
		}

		return internalUrl;
	}

	/// <summary>
	/// Tries to convert the URL to a internal, processed URL.
	/// </summary>
	/// <param name="beautyUrl">The URL to handle.</param>
	/// <returns>The internal or null.</returns>
	private static string tryConvertToInternalUrl(string beautyUrl)
	{
		return beautyUrl;
	}

	#endregion Life Cycle Non-Public Methods

}
