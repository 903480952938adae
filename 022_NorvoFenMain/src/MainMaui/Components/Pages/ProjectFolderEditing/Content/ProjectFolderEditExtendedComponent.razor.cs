/*
 * Edits a project folder's template page and offers object-id prefix choices. On the first
 * parameter set, it fills Model.ObjectIdPrefixList and builds a UrlEnterInformation that allows
 * only page selection, preselecting the folder's current template page by its object-id URI.
 * SaveChanges maps the entered URL back to a page ID and stores it on the folder.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;

public sealed partial class ProjectFolderEditExtendedComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable {
	private UrlEnterComponent urlEnter;
	private UrlEnterInformation information;
	private UrlEnterResult result;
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
		// The guard stops later parameter updates from rebuilding the prefix list and resetting
		// the URL picker.
		if (_didInitiallyFill) {
			return;
		}

		_didInitiallyFill = true;
		RebuildLists();

		var webProject = MainHost.Instance.Project;
		information ??= new UrlEnterInformation {
			HasNoLinkButton = true,
			CanSelectPages = true,
			CanSelectArticles = false,
			CanSelectFileAssets = false,
			CanSelectImageAssets = false,
			CanSelectLinkAssets = false,
			CanEnterExternalUrl = false,
			CanEnterLinkTarget = false,
			CanEnterAdditionalQueryString = false,
			CanEnterMoreHtmlAttributes = false,
			CanEnterNoFollow = false,
			Url = webProject.PageManager.GetPageByID(Model?.ProjectFolder?.ProjectFolderTemplatePageID)?.ObjectIDUri,
		};
	}

	public void CheckIsValid(ValidationMessageStore validationMessages) { }

	public void SaveChanges() {
		if (Model?.ProjectFolder != null) {
			var webProject = MainHost.Instance.Project;
			// If result is null or no page is returned, the ID becomes 0, which overwrites the
			// earlier template page.
			Model.ProjectFolder.ProjectFolderTemplatePageID = webProject.PageManager.GetPageByObjectIDLazy(result?.Url)?.ID ?? 0;
		}
	}

	/// <summary>
	/// Entries keep a fixed order: first the folder's existing ObjectID, then the id that
	/// MakeValidObjectID builds from its name with "_". Empty values are skipped, so the list ends
	/// with zero, one or two entries.
	/// </summary>
	public void RebuildLists() {
		if (Model != null) {
			Model.ObjectIdPrefixList.Clear();

			string objectId = Model.ProjectFolder?.ObjectID;
			if (!string.IsNullOrEmpty(objectId)) {
				Model.ObjectIdPrefixList.Add(objectId);
			}

			string prefix = ProducerStringHelper.MakeValidObjectID(Model.ProjectFolder?.Name, "_");
			if (!string.IsNullOrEmpty(prefix)) {
				Model.ObjectIdPrefixList.Add(prefix);
			}
		}
	}

	void IDisposable.Dispose() { }

	ValueTask IAsyncDisposable.DisposeAsync() {
		return ValueTask.CompletedTask;
	}
}
