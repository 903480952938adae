/*
 * Code-behind for the extra-menu tab of the project-folder edit dialog. On the first parameter
 * set, it loads the folder's extra-menu links from an ExtraMenuController into
 * Model.ExtraMenuLinks as editable link models. Each link is a text plus a URL result. SaveChanges
 * maps the edited list back to ExtraMenuModel values and hands them, with the folder, to a new
 * controller's SetModels.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MoreLinq.Extensions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Websites.UI.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content;

//#####################################################################################
public sealed partial class ProjectFolderEditExtraMenuComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
	//#####################################################################################
	[Inject]
	private MainFormContext Context { get; set; }

	[Parameter]
	public int ProjectFolderId { get; set; }

	[Parameter]
	public ProjectFolderEditComponentModel Model { get; set; }
	
	//#####################################################################################
	private void updateUi() {
	}

	//#####################################################################################
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		// Parameters can be set many times, so the fill step guards itself to run once.
		initiallyFill();
		updateUi();
	}
	//#####################################################################################
	private bool _didInitiallyFill;
	private void initiallyFill()
	{
		if (_didInitiallyFill) {
			return;
		}
		// The flag is set first, so later parameter sets keep the user's edits instead of
		// reloading.
		_didInitiallyFill = true;
		
		ExtraMenuController extraMenuController = new ExtraMenuController(MainHost.Instance.Project);
		if (Model != null) {
			// The shared list is cleared before refilling, so each stored link appears once.
			Model.ExtraMenuLinks.Clear();
			// MoreLinq's ForEach turns each stored link into an editable model. Name becomes the
			// link text, and Url, NoFollow and Target become the picker result.
			extraMenuController.GetModels(Model?.ProjectFolder)
				.ForEach(m => {
					ConfigureWebProjectComponentExtraMenuLinkModel eml = new ConfigureWebProjectComponentExtraMenuLinkModel() {
						ExtraMenuLinkText = m.Name,
						ExtraMenuLinkResult = new UrlEnterResult {
							Url = m.Url,
							NoFollow = m.NoFollow,
							Target = m.Target,
						},
					};
					Model?.ExtraMenuLinks.Add(eml);
				});
		}
	}
	//#####################################################################################
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	//#####################################################################################
	public void CheckIsValid(ValidationMessageStore validationMessages) {
	}

	//#####################################################################################
	public void SaveChanges() {
		if (Model != null) {
			ExtraMenuController extraMenuController = new ExtraMenuController(MainHost.Instance.Project);
			// Every edited link is saved, with text, URL and target trimmed. Null values stay
			// null, and NoFollow becomes false when the link has no result.
			extraMenuController.SetModels(
				Model.ExtraMenuLinks.Select(l => new ExtraMenuModel() {
					Name = l.ExtraMenuLinkText?.Trim(),
					Url = l.ExtraMenuLinkResult?.Url?.Trim(),
					NoFollow = l.ExtraMenuLinkResult?.NoFollow ?? false,
					Target = l.ExtraMenuLinkResult?.Target?.Trim(),
				}),
				Model?.ProjectFolder
			);
		}
	}

	//#####################################################################################
	void IDisposable.Dispose() {
	}
	//#####################################################################################
	async ValueTask IAsyncDisposable.DisposeAsync() {
		await Task.CompletedTask;
	}
}
