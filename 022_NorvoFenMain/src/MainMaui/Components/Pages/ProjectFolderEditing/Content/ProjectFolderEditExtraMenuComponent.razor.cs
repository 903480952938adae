/*
 * Edits a project folder's extra menu links. On the first parameter set, an ExtraMenuController
 * loads the folder's ExtraMenuModel entries into Model.ExtraMenuLinks, each wrapped in a
 * UrlEnterResult. SaveChanges converts the edited links back, trims their text fields, and passes
 * them to a new controller for the same folder.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MoreLinq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Websites.Configuration;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;

public sealed partial class ProjectFolderEditExtraMenuComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable {
	private bool _didInitiallyFill;

	[Parameter] public int ProjectFolderId { get; set; }
	[Parameter] public ProjectFolderEditComponentModel Model { get; set; }

	[Inject] private MainFormContext Context { get; set; }

	private void updateUi() { }

	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();
		initiallyFill();
		updateUi();
	}

	private void initiallyFill() {
		if (_didInitiallyFill) {
			return;
		}
		_didInitiallyFill = true;

		var mngr = new ExtraMenuController(MainHost.Instance.Project);
		if (Model != null) {
			// Loading runs only once, and clearing first makes the loaded links replace earlier
			// entries instead of being appended to them.
			Model.ExtraMenuLinks.Clear();
			mngr.GetModels(Model?.ProjectFolder).ForEach(m => {
				var eml = new ConfigureWebProjectComponentExtraMenuLinkModel {
					ExtraMenuLinkResult = new UrlEnterResult {
						Url = m.Url,
						NoFollow = m.NoFollow,
						Target = m.Target,
					},
					ExtraMenuLinkText = m.Name,
				};
				Model?.ExtraMenuLinks.Add(eml);
			});
		}
	}

	protected override async Task OnInitializedAsync() {
		await base.OnInitializedAsync();
	}

	public void CheckIsValid(ValidationMessageStore validationMessages) { }

	public void SaveChanges() {
		if (Model != null) {
			var mngr = new ExtraMenuController(MainHost.Instance.Project);
			// Every link in the list is passed on. Null text, URL or target stay null after
			// trimming, and a missing result sets NoFollow to false.
			mngr.SetModels(Model.ExtraMenuLinks.Select(l => new ExtraMenuModel {
				Name = l.ExtraMenuLinkText?.Trim(),
				Url = l.ExtraMenuLinkResult?.Url?.Trim(),
				NoFollow = l.ExtraMenuLinkResult?.NoFollow ?? false,
				Target = l.ExtraMenuLinkResult?.Target?.Trim()
			}), Model.ProjectFolder);
		}
	}

	void IDisposable.Dispose() { }

	async ValueTask IAsyncDisposable.DisposeAsync() {
		await Task.CompletedTask;
	}
}
