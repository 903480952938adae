/*
 * Blazor code-behind for the "more" tab of the advanced article settings. It has the same
 * parameters, injected context and lifecycle as the other tabs, so each tab can be validated and
 * saved the same way. It also shows the edited article's ID as text taken from the shared model.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing.Content;

public sealed partial class AdvancedSettingsMoreComponent
{
	[Parameter]
	public WebArticle? Article { get; set; }

	[Parameter]
	public string? NameRaw { get; set; }

	[Parameter]
	public AdvancedArticleSettingsEditComponentModel? Model { get; set; }
			
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Yields Model.Article.ID as a string, for example ID 42 becomes "42", or an empty string when
	/// the model or its article is null. The setter throws away any value assigned to it, so a
	/// binding can only display the ID.
	/// </summary>
	private string modelArticleId
	{
		get => this.Model?.Article?.ID.ToString() ?? string.Empty;
	set { }
	}

	private void updateUi()
	{
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		this.updateUi();
	}

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	public void CheckIsValid(ValidationMessageStore a)
	{
	}

	public void SaveChanges()
	{
	}
}
