/*
 * Blazor code-behind for the general tab of the advanced article settings. It takes the article, a
 * raw name and the shared edit model as parameters, and gets the main form context by injection.
 * After each parameter set it calls updateUi. CheckIsValid and SaveChanges give the same
 * validation and save entry points as the other settings tabs.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing.Content;

public sealed partial class AdvancedSettingsGeneralComponent
{
	[Parameter]
	public WebArticle? Article { get; set; }

	[Parameter]
	public string? NameRaw { get; set; }

	[Parameter]
	public AdvancedArticleSettingsEditComponentModel? Model { get; set; }
			
	[Inject]
	private MainFormContext Context { get; set; } = null!;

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
