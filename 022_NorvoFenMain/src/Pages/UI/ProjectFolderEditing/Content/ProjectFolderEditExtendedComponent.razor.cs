/*
 * Code-behind for the extended tab of the project-folder edit dialog. It edits the folder's
 * object-id prefix, capped at 255 characters, and its template page. On the first parameter set,
 * initiallyFill clamps the stored ObjectID and fills the prefix suggestion list. It also seeds the
 * URL picker's settings and initial result from the folder's template page and bad-URL fields.
 * Edits to the prefix go straight into Model.ProjectFolder and rebuild the suggestions.
 * SaveChanges turns the picked URL back into a page id.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content;

//#####################################################################################
public sealed partial class ProjectFolderEditExtendedComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
	//#####################################################################################
	private const int ObjectIdPrefixMaxLength = 255;

	//#####################################################################################
	[Inject]
	private MainFormContext Context { get; set; }

	[Parameter]
	public int ProjectFolderId { get; set; }

	[Parameter]
	public ProjectFolderEditComponentModel Model { get; set; }
	
	//#####################################################################################
	private UrlEnterComponent urlEnter;
	//#####################################################################################
	private UrlEnterInformation information;
	private UrlEnterResult result;
	/// <summary>
	/// Bound prefix value read from and written to Model.ProjectFolder.ObjectID. Writes are ignored
	/// while no folder is loaded.
	/// </summary>
	private string objectIdPrefix {
		get => Model?.ProjectFolder?.ObjectID;
		set {
			if (Model?.ProjectFolder == null) {
				return;
			}
			// Example: a 300-character entry is stored as its first 255 characters.
			string newValue = LimitLength(value, ObjectIdPrefixMaxLength);
			if (Model.ProjectFolder.ObjectID != newValue) {
				Model.ProjectFolder.ObjectID = newValue;
				// Lists are rebuilt only when the clamped value differs, so retyping the same
				// prefix causes no rebuild.
				RebuildLists();
			}
		}
	}

	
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
		// The flag is set before filling, so later parameter sets never refill or overwrite the
		// user's edits.
		_didInitiallyFill = true;
		
		if (Model?.ProjectFolder != null) {
			// Clamped by assigning the field directly rather than through the objectIdPrefix
			// setter, which avoids a second RebuildLists.
			Model.ProjectFolder.ObjectID = LimitLength(Model.ProjectFolder.ObjectID, ObjectIdPrefixMaxLength);
		}
		
		// Builds the prefix suggestions from the clamped id.
		RebuildLists();
		
		WebProject project = MainHost.Instance.Project;

		// The picker settings are created only once and allow choosing pages only, with no link
		// button. They start at the ObjectIDUri of the folder's template page, if that page is
		// found.
		if (information == null) {
			information = new UrlEnterInformation() {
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
				Url = project.PageManager.GetPageByID(Model?.ProjectFolder?.ProjectFolderTemplatePageID)?.ObjectIDUri,
			};
		}
		// The picker's starting result carries the same template-page URL plus the folder's
		// BadUrlTarget and BadUrlNoFollow, where NoFollow defaults to false when there is no
		// folder.
		if (result == null) {
			result = new UrlEnterResult() {
				Url = project.PageManager.GetPageByID(Model?.ProjectFolder?.ProjectFolderTemplatePageID)?.ObjectIDUri,
				Target = Model?.ProjectFolder?.BadUrlTarget,
				NoFollow = Model?.ProjectFolder?.BadUrlNoFollow ?? false,
			};
		}
	}

	//#####################################################################################
	public void CheckIsValid(ValidationMessageStore _) {
	}

	//#####################################################################################
	public void SaveChanges() {
		if (Model?.ProjectFolder != null) {
			WebProject project = MainHost.Instance.Project;
			// Looks up the page whose object id matches the picked URL. If no URL was picked or no
			// page matches, 0 is stored.
			Model.ProjectFolder.ProjectFolderTemplatePageID
				= project.PageManager.GetPageByObjectIDLazy(result?.Url)?.ID ?? 0;
		}
	}
	
	//#####################################################################################
	public void RebuildLists()
	{
		// Replaces the suggestion list's contents: the current ObjectID comes first, then an id
		// built from the folder Name with "_". Empty values are skipped, and the two entries are
		// not compared, so the same string can appear twice.
		if (Model != null) {
			Model.ObjectIdPrefixList.Clear();
			string currentPrefix = Model.ProjectFolder?.ObjectID;
			if (!string.IsNullOrEmpty(currentPrefix)) {
				Model.ObjectIdPrefixList.Add(currentPrefix);
			}
			string derived = ProducerStringHelper.MakeValidObjectID(
				Model.ProjectFolder?.Name, "_");
			if (!string.IsNullOrEmpty(derived)) {
				Model.ObjectIdPrefixList.Add(derived);
			}
		}
	}
	
	//#####################################################################################
	void IDisposable.Dispose() {
	}
	ValueTask IAsyncDisposable.DisposeAsync() {
		return ValueTask.CompletedTask;
	}
	
	//#####################################################################################
	private static string LimitLength(string text, int maxLength)
	{
		// Trims the text first. Null or empty results come back as they are, and longer ones are
		// cut to maxLength.
		string trimmed = ProducerStringHelper.Trim(text);
		if (string.IsNullOrEmpty(trimmed)) {
			return trimmed;
		}
		return trimmed.Length > maxLength ? trimmed.Substring(0, maxLength) : trimmed;
	}
}
