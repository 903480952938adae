/*
 * Shows the loaded web project's pages as a DevExpress tree view, with one context menu for pages
 * and one for project folders. The tree's data is a flat list of WebPageCompactViewModel held in
 * Context.PagesAndPreview.TreeDataSource, and ParentId links the nodes into a hierarchy. Methods
 * change that list in place, re-sort it and request a render. TreeSelectPageIdInNextTurn holds a
 * selection until after the next render. Most menu actions are queued on the host's idle queue and
 * handed to controller classes. Preview URLs can also be matched to tree pages, and project events
 * are subscribed in OnInitializedAsync and removed in Dispose.
 */
using Blazored.Toast;
using Blazored.Toast.Configuration;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PagesAndPreview;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.ViewModelHelpers;
using NorvoFen.Main.MainMaui.ViewModels;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Activate;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Add;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Copy;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Cut;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Delete;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Import;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.MoveUpDown;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Paste;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.LicensingV17;
using ZetaShortPaths;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.MainMaui.Components.Pages;

public class PageTree : MainComponentChildPanelsBase, IDisposable
{
	/// <summary>
	/// Raised by Goto when the content target is on the page already current in the tree, so the
	/// content can be selected at once.
	/// </summary>
	[Parameter] public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingNow { get; set; }
	/// <summary>
	/// Raised by Goto when the target page is not the current one, so the receiver can select the
	/// content once that page's content has loaded.
	/// </summary>
	[Parameter] public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingAferLoadContent { get; set; }

	/// <summary>
	/// Raised from SelectionChanged with the selection information built by calculateSelectionInfo.
	/// </summary>
	[Parameter] public EventCallback<PageTreeSelectedPageChangedEventArgs> SelectedPageChanged { get; set; }
	[Parameter] public EventCallback<PageTreeNewChildPageClickedEventArgs> NewChildPageClicked { get; set; }
	[Parameter] public EventCallback<PageTreePropertiesClickedEventArgs> PropertiesClicked { get; set; }

	/// <summary>
	/// Shared window context; PagesAndPreview holds the tree data, the node and model of the last
	/// context-menu click, and the pending selection, so that state lives on the context rather
	/// than on this component.
	/// </summary>
	[Inject] private MainFormContext Context { get; set; } = default!;

	/// <summary>
	/// Captured in BuildRenderTree and null until the tree has rendered once, which is why every
	/// use goes through the null-conditional operator.
	/// </summary>
	private ZetaDxTreeView? tree;

	/// <summary>
	/// Both menus are captured on render; OnContextMenu picks one by whether the clicked model is a
	/// project folder.
	/// </summary>
	private DxContextMenu? contextMenuPage;
	private DxContextMenu? contextMenuProjectFolder;

	/// <summary>
	/// Icon classes for the two toggle items in the page menu, set by recalculateUpdateUI: "bi
	/// bi-check" shows a check mark and the empty string shows no icon.
	/// </summary>
	private string showPageInNavigationMenuIconCssClass = "";
	private string publishPageMenuIconCssClass = "";

	/// <summary>
	/// The navigation-menu toggle is offered only for pages that are published (Active).
	/// </summary>
	private bool isVisibleShowPageInNavigationMenu = false;

	/// <summary>
	/// Visibility flags for project folder menu items, recomputed each time a context menu opens.
	/// </summary>
	private bool canPasteToProjectFolder = false;
	private bool canImportWebsiteAsNewProjectFolder = false;

	/// <summary>
	/// Refreshes the menu flags from the clipboard, the licence and the current context-menu model.
	/// It must run before a menu is shown, because the item fragments read these fields when they
	/// render.
	/// </summary>
	private void recalculateUpdateUI()
	{
		// The clipboard check is run on the main form's UI thread, and this call waits for it to
		// finish.
		FormHelper.InvokeBlockingOnUiThread(Context.MainForm, () =>
		{
			canPasteToProjectFolder = ProducerClipboard.IsPageOnClipboard;
		});

		// Import needs both a loaded project and the multisite licence feature.
		canImportWebsiteAsNewProjectFolder = MainHost.Instance.Project.IsLoaded
		                                     && LicenseManager.Instance.HasFeature(FeatureTypes.Multisite);

		WebPageCompactViewModel? pageModel = Context.PagesAndPreview.TreeContextMenuCurrentModel;
		// Without a model, all page flags are reset, so check marks from a previously clicked node
		// don't carry over.
		if (pageModel == null)
		{
			showPageInNavigationMenuIconCssClass = "";
			publishPageMenuIconCssClass = "";

			isVisibleShowPageInNavigationMenu = false;

			return;
		}

		showPageInNavigationMenuIconCssClass = pageModel.Visible ? "bi bi-check" : "";
		publishPageMenuIconCssClass = pageModel.Active ? "bi bi-check" : "";

		// Example: a page with Active false and Visible true gets no publish icon, a check on the
		// hidden navigation item, and the navigation item is not shown.
		isVisibleShowPageInNavigationMenu = pageModel.Active;
	}

	public PageTree()
	{
		LogAndTraceHelper.LogInfo("PageTree.ctor");
	}

	/// <summary>
	/// An async void event handler: exceptions are caught here and passed to NotifyAboutException,
	/// since an exception escaping an async void method would not reach the raiser of the event.
	/// </summary>
	private async void OnProjectLoaded(object? sender, EventArgs e)
	{
		try
		{
			await CheckFill(true);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private async void OnNeedReloadPageTree(object? sender, EventArgs e)
	{
		try
		{
			await CheckFill(true);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	/// <summary>
	/// Rebuilds the tree unless data is already there. It returns early only when not forced, the
	/// data source has at least one node and WantFill is false. Example: force false, 12 nodes,
	/// WantFill false returns at once. A null or empty list always leads to populateRoot.
	/// </summary>
	public async Task CheckFill(bool force = false, int? selectId = null)
	{
		if (!force && Context.PagesAndPreview.TreeDataSource is { Count: > 0 } && !Context.PagesAndPreview.WantFill)
		{
			return;
		}
		await populateRoot(selectId);
	}

	//----------------------------------------------------------------
	private async Task populateRoot(int? selectId=null)
	{
		// When no project is loaded, the existing data source is left untouched.
		WebProject webProject = MainHost.Instance.Project;
		if (!webProject.IsLoaded)
		{
			return;
		}

		List<WebProjectFolderCompact> projectFolders = webProject.PageManager.GetAllVisualPageInfoProjectFolders();

		// With exactly one project folder the tree is limited to that folder's ID. With zero or
		// several folders, no folder ID is passed.
		Context.PagesAndPreview.TreeRootMode = projectFolders.Count == 1 ? TreeRootMode.OnlySingleRoot : TreeRootMode.MultiRoot;

		int? projectFolderId = Context.PagesAndPreview.TreeRootMode != TreeRootMode.OnlySingleRoot ? null : projectFolders.First().ID;

		List<WebPage?> allPages = webProject.PageManager.GetAllPagesFlat(projectFolderId);

		// Null entries from the flat list are dropped before Transform turns the pages into view
		// models. Assigning the new list replaces the previous tree data as a whole.
		Context.PagesAndPreview.TreeDataSource = allPages.Where(p => p != null).Select(p => p!)
			.ToList().Transform();

		// The render comes first so the tree component receives the new Data before SelectNode and
		// ExpandToNode search it.
		await InvokeAsync(StateHasChanged);

		// When selectId is null, zero or negative, the first page node that is top-level is
		// chosen: its ParentId is missing, not positive, or equal to its project folder ID. If no
		// such node exists, dsNode is null and the lambdas compare every Id against null, so no
		// node matches.
		if (selectId is not > 0)
		{
			WebPageCompactViewModel? dsNode = Context.PagesAndPreview.TreeDataSource?.FirstOrDefault(n =>
				n.Type == PageType.Page && (n.ParentId is not > 0 || n.ParentId == n.ProjectFolderId));
			tree?.SelectNode((DevExpress.Blazor.ITreeViewNodeInfo n) => ((WebPageCompactViewModel)n.DataItem).Id == dsNode?.Id);
			tree?.ExpandToNode((DevExpress.Blazor.ITreeViewNodeInfo n) => ((WebPageCompactViewModel)n.DataItem).Id == dsNode?.Id);
		}
		else
		{
			tree?.SelectNode((DevExpress.Blazor.ITreeViewNodeInfo n) => ((WebPageCompactViewModel)n.DataItem).Id == selectId);
			tree?.ExpandToNode((DevExpress.Blazor.ITreeViewNodeInfo n) => ((WebPageCompactViewModel)n.DataItem).Id == selectId);
		}
	}

	/// <summary>
	/// Without node info, the selection information carries null for both the page and the node.
	/// </summary>
	private MauiPageTreeSelectionInformation calculateSelectionInfo(TreeViewNodeEventArgs obj, WebPageCompactViewModel data)
	{
		ITreeViewNodeInfo? nodeInfo = obj.NodeInfo;
		if (nodeInfo != null)
		{
			return new MauiPageTreeSelectionInformation(data, nodeInfo, this);
		}
		return new MauiPageTreeSelectionInformation(null, null, this);
	}

	/// <summary>
	/// Nodes without node info are ignored; otherwise the data item is cast to the view model and
	/// forwarded to SelectedPageChanged.
	/// </summary>
	private async Task SelectionChanged(TreeViewNodeEventArgs obj)
	{
		if (obj.NodeInfo == null)
		{
			return;
		}

		WebPageCompactViewModel data = (WebPageCompactViewModel)obj.NodeInfo?.DataItem;
		await SelectedPageChanged.InvokeAsync(new PageTreeSelectedPageChangedEventArgs(calculateSelectionInfo(obj, data)));
	}

	/// <summary>
	/// True only before the first fill or after Clear; an empty list counts as filled.
	/// </summary>
	public bool NeedFill => Context.PagesAndPreview.TreeDataSource == null;

	//----------------------------------------------------------------
	private async Task OnContextMenu(MouseEventArgs e, WebPageCompactViewModel? model)
	{
		tree?.SelectNode(n => n.DataItem == model);
		// Read right after SelectNode, so it is meant to be the node just clicked.
		Context.PagesAndPreview.TreeContextMenuCurrentNode = CurrentlySelectedTreeNode;
		Context.PagesAndPreview.TreeContextMenuCurrentModel = model;
		recalculateUpdateUI();
		if (model.IsProjectFolder)
		{
			if (contextMenuProjectFolder != null)
			{
				await contextMenuProjectFolder.ShowAsync(e);
			}
		}
		else
		{
			if (contextMenuPage != null)
			{
				await contextMenuPage.ShowAsync(e);
			}
		}
	}

	/// <summary>
	/// Does the same selection bookkeeping as OnContextMenu, then raises PropertiesClicked with the
	/// recorded model and the node info of the clicked item.
	/// </summary>
	private async Task OnEditProperties(MouseEventArgs e, ITreeViewNodeInfo? nodeInfo, int level, WebPageCompactViewModel? model)
	{
		tree?.SelectNode(n => n.DataItem == model);
		Context.PagesAndPreview.TreeContextMenuCurrentNode = CurrentlySelectedTreeNode;
		Context.PagesAndPreview.TreeContextMenuCurrentModel = model;

		LogAndTraceHelper.LogInfo("Seite bearbeiten: '" + Context.PagesAndPreview.TreeContextMenuCurrentModel.NameOrTitle + "', " +
		                          "ID " + Context.PagesAndPreview.TreeContextMenuCurrentModel.Id + ".");
		await PropertiesClicked.InvokeAsync(new PageTreePropertiesClickedEventArgs(Context.PagesAndPreview.TreeContextMenuCurrentModel, nodeInfo));
	}

	/// <summary>
	/// Acts only when a previous context-menu open recorded both a model and a node; otherwise the
	/// click does nothing. The callback is started without being awaited.
	/// </summary>
	private void OnNewChildPage(ContextMenuItemClickEventArgs obj)
	{
		if (Context.PagesAndPreview is { TreeContextMenuCurrentModel: not null, TreeContextMenuCurrentNode: not null })
		{
			LogAndTraceHelper.LogInfo("Neue Seite zu Seite #" + Context.PagesAndPreview.TreeContextMenuCurrentModel.Id + " " +
			                          "'" + Context.PagesAndPreview.TreeContextMenuCurrentModel.NameOrTitle + "' hinzufügen.");
			NewChildPageClicked.InvokeAsync(new PageTreeNewChildPageClickedEventArgs(Context.PagesAndPreview.TreeContextMenuCurrentModel, Context.PagesAndPreview.TreeContextMenuCurrentNode));
		}
	}

	/// <summary>
	/// The cut runs later on the idle queue under the given job name; the success toast follows
	/// only after the controller returns without throwing.
	/// </summary>
	private void OnCutPage(ContextMenuItemClickEventArgs obj)
	{
		MainHost.Instance.IdleQueueProcessor.Add("CutPage", () =>
		{
			new MainMauiTreeCutPageController(Context, this).CutPage();
			Toast.ShowSuccess($"Seite wurde in die Zwischenablage ausgeschnitten.");
		});
	}

	private void OnCopyPage(ContextMenuItemClickEventArgs e)
	{
		MainHost.Instance.IdleQueueProcessor.Add("CopyPage", () =>
		{
			new MainMauiTreeCopyPageController(Context).CopyPage();
			Toast.ShowSuccess($"Seite wurde in die Zwischenablage kopiert.");
		});
	}

	/// <summary>
	/// Pasting onto a page passes false, while the project-folder variant below passes true.
	/// </summary>
	private void OnPasteToPage(ContextMenuItemClickEventArgs e)
	{
		MainHost.Instance.IdleQueueProcessor.Add("Seite aus Zwischenablage einfügen.", () =>
		{
			new MainMauiTreePastePageController(Context, this).PastePage(false);
		});
	}

	private void OnPasteToProjectFolder(ContextMenuItemClickEventArgs e)
	{
		MainHost.Instance.IdleQueueProcessor.Add("Seite aus Zwischenablage in Projektordner einfügen.", () =>
		{
			new MainMauiTreePastePageController(Context, this).PastePage(true);
		});
	}

	/// <summary>
	/// AddAsync is used so the controller's asynchronous delete is awaited inside the queued job.
	/// </summary>
	private void OnDeletePage(ContextMenuItemClickEventArgs e)
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Seite in Baum löschen.", async () =>
		{
			await new MainMauiTreeDeletePageController(Context, this).DeletePage();
		});
	}

	private void OnDeleteProjectFolder(ContextMenuItemClickEventArgs e)
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Projektordner in Baum löschen.", async () =>
		{
			await new MainMauiTreeDeleteProjectFolderController(Context, this).DeleteProjectFolder();
		});
	}

	/// <summary>
	/// Public entry point for reordering. The tree is reloaded only when the controller reports a
	/// change. The reload is queued as a separate job and forced, and it reselects the page found
	/// in TreeSelectionInformation.
	/// </summary>
	public void DoReorderPages()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Seite in Baum organisieren (Drag&Drop, usw.).", () =>
		{
			bool reorderDone = new MainMauiTreeReorderController(Context).Reorder();
			if (reorderDone)
			{
				MainHost.Instance.IdleQueueProcessor.AddAsync("Baum neu laden.", async () =>
				{
					await CheckFill(true, Context.PagesAndPreview.TreeSelectionInformation?.Page?.ID);
				});
			}
		});
	}

	private void OnMoveReorderPages(ContextMenuItemClickEventArgs e)
	{
		DoReorderPages();
	}

	private void OnShowPageInNavigationMenuToggle(ContextMenuItemClickEventArgs e)
	{
		new MainMauiTreeActivatePageController(Context, this).TogglePageVisibleState();
	}

	/// <summary>
	/// Menu flags are recalculated after the publish toggle, because the navigation item's
	/// visibility depends on Active.
	/// </summary>
	private void OnPublishPageToggle(ContextMenuItemClickEventArgs e)
	{
		new MainMauiTreeActivatePageController(Context, this).TogglePageActiveState();
		recalculateUpdateUI();
	}

	/// <summary>
	/// The controller receives this component and the Modal service from the base class.
	/// </summary>
	private void OnAddNewProjectFolder(ContextMenuItemClickEventArgs obj)
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Neuen Projektordner hinzufügen.", async () =>
		{
			await new MainMauiTreeAddProjectFolderController(this, Modal).AddProjectFolderToWebProject();
		});
	}

	private void OnImportWebsiteAsNewProjectFolder(ContextMenuItemClickEventArgs obj)
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Projekt in Baum als neuer Projektordner importieren.", async () =>
		{
			await new MainMauiTreeImportPagesController(Context, this).ImportPagesFromWebProject();
		});
	}

	private async Task OnRefreshView(ContextMenuItemClickEventArgs obj)
	{
		await CheckFill(true);
	}

	/// <summary>
	/// Returns null when there is no tree, no selection, or the selected item is not a
	/// WebPageCompactViewModel.
	/// </summary>
	public WebPageCompactViewModel? GetCurrentlySelectedPage()
	{
		return tree?.GetSelectedNodeInfo()?.DataItem as WebPageCompactViewModel;
	}

	public ITreeViewNodeInfo? CurrentlySelectedTreeNode => tree?.GetSelectedNodeInfo();
	//----------------------------------------------------------------
	public async Task Clear()
	{
		if (tree != null)
		{
			tree.Data = null;
		}

		Context.PagesAndPreview.TreeDataSource = null;

		await Task.CompletedTask;
	}

	/// <summary>
	/// Counts project folder nodes only, and returns 0 when there is no data.
	/// </summary>
	public int RootNodeCount()
	{
		return Context.PagesAndPreview.TreeDataSource?.Count(n => n.IsProjectFolder) ?? 0;
	}

	//----------------------------------------------------------------
	protected override Task OnInitializedAsync()
	{
		Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
		Context.Communication.OnNeedReloadPageTree.Add(OnNeedReloadPageTree, true);
		return base.OnInitializedAsync();
	}

	/// <summary>
	/// Blazor calls this when the component is removed. Unsubscribing stops the shared
	/// communication object from calling into a disposed component.
	/// </summary>
	void IDisposable.Dispose()
	{
		Context.Communication.OnProjectLoaded.Remove(OnProjectLoaded);
		Context.Communication.OnNeedReloadPageTree.Remove(OnNeedReloadPageTree);
	}

	//----------------------------------------------------------------
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (tree != null && tree.GetSelectedNodeInfo() == null && Context.PagesAndPreview.TreeDataSource?.Any() == true)
		{
			WebPageCompactViewModel firstNodeData = Context.PagesAndPreview.TreeDataSource.First();
			tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == firstNodeData.Id);
			tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == firstNodeData.Id);
		}
	}

	/// <summary>
	/// A pending ID is consumed once: it is cleared before use so later renders don't select it
	/// again. The update and insert methods set it before StateHasChanged, so the selection happens
	/// only after the tree has received the changed list.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (Context.PagesAndPreview.TreeSelectPageIdInNextTurn is { } id)
		{
			Context.PagesAndPreview.TreeSelectPageIdInNextTurn = null;
			tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == id);
			tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == id);
		}
	}

	//----------------------------------------------------------------
	public async Task RemoveChildPage(WebPage page)
	{
		if (page == null)
		{
			LogAndTraceHelper.LogWarn("Zu löschende Seite ist NULL.");
			return;
		}

		if (tree == null)
		{
			LogAndTraceHelper.LogWarn($"Seitenbaum ist NULL. " +
			                          $"Kann Seite #{page.ID} '{page.TitleOrName}' deshalb NICHT löschen.");
			return;
		}

		// FindIndex on null data yields null, which "is not >= 0" treats as not found, the same as
		// -1.
		int? index = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == page.ID);
		if (index is not >= 0)
		{
			LogAndTraceHelper.LogWarn($"Seite #{page.ID} '{page.TitleOrName}' nicht im Seitenbaum gefunden.");
			return;
		}

		// Descendant IDs are collected before anything is removed, and the page's own ID is put
		// first. Example: page 5 with children 7 and 9, where 7 has child 11, gives [5, 7, 11, 9],
		// and the log reports 3 child pages.
		List<int> allChildrenIds = getAllChildrenIds(page.ID, Context.PagesAndPreview.TreeDataSource ?? new List<WebPageCompactViewModel>());
		allChildrenIds.Insert(0, page.ID);

		LogAndTraceHelper.LogInfo($"Seite #{page.ID} '{page.TitleOrName}' und {allChildrenIds.Count - 1} Kinderseiten löschen.");
		foreach (int id in allChildrenIds)
		{
			// RemoveAll returns how many nodes it removed. Zero or null is logged, but the URL
			// lookup is still notified for that ID.
			int? i = Context.PagesAndPreview.TreeDataSource?.RemoveAll(d => d.Id == id);
			if (i is not > 0)
			{
				LogAndTraceHelper.LogWarn($"Seite #{id} nicht im Seitenbaum gefunden.");
			}

			Context.PagesAndPreview.PageUrlLookup.NotifyPageDeleted([id]);
		}

		await InvokeAsync(StateHasChanged);

		// The parent comes from the WebPage object, not from the tree. SelectPage returns false,
		// and selects nothing, when the ID equals TreeCurrentPageId.
		WebPage? parentPage = page.ParentPage;
		if (parentPage == null || parentPage.IsProjectFolder)
		{
			// select project folder
			if (Context.PagesAndPreview.TreeDataSource?.FirstOrDefault() is { } firstNode)
			{
				SelectPage(new PageSelectInformation{ Source = PageSelectSource.OnNavigatingHandler, PageID = firstNode.Id });
			}
		}
		else
		{
			// select parent page
			SelectPage(new PageSelectInformation{ Source = PageSelectSource.OnNavigatingHandler, PageID = parentPage.ID });
		}
	}

	//----------------------------------------------------------------
	private static List<int> getAllChildrenIds(int parentId, List<WebPageCompactViewModel> pages)
	{
		var result = new List<int>();
		var children = pages.Where(p => p.ParentId == parentId).ToList();
		foreach (WebPageCompactViewModel child in children)
		{
			result.Add(child.Id);
			result.AddRange(getAllChildrenIds(child.Id, pages));
		}
		return result;
	}

	//----------------------------------------------------------------
	public async Task UpdateChildPages(params WebPage[] pages)
	{
		if (pages.Length == 0)
		{
			return;
		}

		if (tree == null)
		{
			return;
		}

		foreach (WebPage page in pages)
		{
			int? index = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == page.ID);
			if (index is >= 0)
			{
				WebPageCompactViewModel node = Context.PagesAndPreview.TreeDataSource![(int)index];
				node.FillFromOther(page);
			}
		}

		Context.PagesAndPreview.PageUrlLookup.NotifyPageMoved(pages.Select(p => p.ID).ToArray());

		// Re-sorted after the refresh so the list order reflects the updated nodes.
		Context.PagesAndPreview.TreeDataSource?.SortIntelli();
		Context.PagesAndPreview.TreeSelectPageIdInNextTurn = pages.First().ID;
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Only FromPaste changes the behaviour of UpdateChildPage; FromEdit and FromActivate are
	/// handled alike.
	/// </summary>
	public enum UpdateKind
	{
		FromEdit,
		FromPaste,
		FromActivate
	}

	// ReSharper disable once CognitiveComplexity
	public async Task UpdateChildPage(WebPage page, UpdateKind updateKind)
	{
		if (page == null)
		{
			return;
		}

		if (tree == null)
		{
			return;
		}

		int? index = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == page.ID);
		if (index is not >= 0)
		{
			return;
		}

		WebPageCompactViewModel viewModel = Context.PagesAndPreview.TreeDataSource![(int)index];
		viewModel.FillFromOther(page);
		Context.PagesAndPreview.PageUrlLookup.NotifyPageMoved(page.ID);

		if (updateKind == UpdateKind.FromPaste)
		{
			// For a paste, every descendant the page manager reports, excluding the page itself,
			// is refreshed too. Descendants missing from the tree or from the page manager are
			// skipped, not added.
			IEnumerable<int> childPagesIds = MainHost.Instance.Project.PageManager.GetAllChildPageIDsDeep(page.ID, PageActiveMode.All, PageDirtyMode.DontCare, StoreInformation.All).Where(id => id != page.ID);
			foreach (int childPagesID in childPagesIds)
			{
				int? indexCp = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == childPagesID);
				if (indexCp is not >= 0)
				{
					continue;
				}

				WebPage? paste = MainHost.Instance.Project.PageManager.GetPageByID(childPagesID);
				if (paste == null)
				{
					continue;
				}
				WebPageCompactViewModel viewModelCp = Context.PagesAndPreview.TreeDataSource![(int)indexCp];
				viewModelCp.FillFromOther(paste);
				Context.PagesAndPreview.PageUrlLookup.NotifyPageMoved(paste.ID);
			}
		}

		Context.PagesAndPreview.TreeDataSource?.SortIntelli();
		Context.PagesAndPreview.TreeSelectPageIdInNextTurn = viewModel.Id;
		await InvokeAsync(StateHasChanged);
	}

	//----------------------------------------------------------------
	public async Task InsertChildPage(WebPage page)
	{
		var viewModel = page.Transform();

		Context.PagesAndPreview.TreeSelectPageIdInNextTurn = viewModel.Id;

		Context.PagesAndPreview.TreeDataSource ??= new List<WebPageCompactViewModel>();
		WebProject project = MainHost.Instance.Project;
		IEnumerable<int> childPagesIds =
			project.PageManager.GetAllChildPageIDsDeep(page.ID, PageActiveMode.All, PageDirtyMode.DontCare, StoreInformation.All).Where(id => id != page.ID);
		IEnumerable<WebPage> childPages = project.PageManager.GetPagesWithIDs(childPagesIds.ToArray());
		List<WebPageCompactViewModel> viewModelChildren = childPages.Select(p => p.Transform()).ToList();

		var newNodes = new List<WebPageCompactViewModel> { viewModel };
		newNodes.AddRange(viewModelChildren);

		foreach (WebPageCompactViewModel newNode in newNodes)
		{
			Context.PagesAndPreview.TreeDataSource.Add(newNode);
			Context.PagesAndPreview.PageUrlLookup.NotifyNewPageAdded(newNode.Id);
		}

		Context.PagesAndPreview.TreeDataSource.SortIntelli();
		await InvokeAsync(StateHasChanged);
	}

	//----------------------------------------------------------------
	public async Task Goto(GotoSelectInfo gotoSelectInfo)
	{
		if (gotoSelectInfo.RefillTree)
		{
			await CheckFill(true);
		}

		int pageId = gotoSelectInfo.PageID;
		if (pageId <= 0)
		{
			throw new Exception("Keine Seiten-ID angegeben.");
		}

		if (gotoSelectInfo.ID > 0 && gotoSelectInfo.Type != ContentType.None)
		{
			if (Context.PagesAndPreview.TreeCurrentPageId == pageId)
			{
				await NeedSelectInInlineEditingNow.InvokeAsync(new PageTreeNeedSelectContentInInlineEditingEventArgs(gotoSelectInfo.PageID, gotoSelectInfo.ID, gotoSelectInfo.Type));
			}
			else
			{
				await NeedSelectInInlineEditingAferLoadContent.InvokeAsync(new PageTreeNeedSelectContentInInlineEditingEventArgs(gotoSelectInfo.PageID, gotoSelectInfo.ID, gotoSelectInfo.Type));
			}
		}

		tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == pageId);
		tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == pageId);

		await InvokeAsync(StateHasChanged);
	}

	//----------------------------------------------------------------
	public bool CheckSync(string url, string frame, bool? needFollowLinksIntoTree)
	{
		bool ret = false;
		if (trySynchronizePageTreeToInternalUrl(new Uri(url), frame, PageSelectSource.OnNavigatingHandler))
		{
			LogAndTraceHelper.LogInfo($"Selected page tree for internal URL '{url}'.");
			ret = true;
		}
		else
		{
			LogAndTraceHelper.LogInfo($"Skipping selection of page tree for external URL '{url}'.");
		}

		if (needFollowLinksIntoTree != null)
		{
			Context.PagesAndPreview.NeedFollowLinksIntoTree = needFollowLinksIntoTree.Value;
		}

		return ret;
	}

	//----------------------------------------------------------------
	// returns true, if url was from same server than our website and we found the page to select in the tree
	private bool trySynchronizePageTreeToInternalUrl(Uri uri, string? targetFrameName, PageSelectSource pageSelectSource)
	{
		LogAndTraceHelper.LogInfo($"Trying to sync page tree to internal URL '{uri}'.");
		targetFrameName ??= string.Empty;

		string urlOriginalCase = uri.ToString(); // url is already unescaped
		string url = urlOriginalCase.ToLowerInvariant();

		if (!isLocalHttpPreviewServerUrl(url))
		{
			return false;
		}

		string targetFrameLowerCase = targetFrameName.ToLowerInvariant().Trim();
		bool containsNoFollowFragment = url.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0 || targetFrameLowerCase.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0;

		if (Context.PagesAndPreview.NeedFollowLinksIntoTree && !containsNoFollowFragment && url.IndexOf("about:", StringComparison.Ordinal) != 0)
		{
			string anchorName;
			string urlWithoutAnchor = urlOriginalCase;
			// The anchor is split off at the last '#' of the original-case URL. For example
			// ".../a.html#top" gives anchor "top" and URL ".../a.html".
			int pos = urlWithoutAnchor.LastIndexOf('#');
			if (pos >= 0)
			{
				anchorName = urlWithoutAnchor[(pos + 1)..];
				urlWithoutAnchor = urlWithoutAnchor[..pos];
				urlWithoutAnchor = urlWithoutAnchor.Trim();
			}
			else
			{
				anchorName = string.Empty;
			}

			string url1 = urlWithoutAnchor;
			// A page-id parameter takes the digits after "page-id=", so "?page-id=42" selects page
			// 42. If that selection fails, control falls through to the file-path attempt and
			// skips the URL lookup.
			if (url1.Contains("page-id="))
			{
				Match m2 = Regex.Match(url1, @"page-id=([0-9]+)");
				if (m2.Success)
				{
					var pageId = ConvertHelper.ToInt32(ProducerStringHelper.GetEffectiveMatchGroups(m2)[1].Value);
					if (pageId > 0)
					{
						if (SelectPage(new PageSelectInformation
						    {
							    PageID = pageId,
							    AnchorName = anchorName,
							    Source = pageSelectSource
						    }))
						{
							return true;
						}
					}
				}
			}
			else
			{
				int pageID = Context.PagesAndPreview.PageUrlLookup.GetPageIDForUrl(urlOriginalCase);
				if (pageID > 0)
				{
					if (SelectPage(new PageSelectInformation { PageID = pageID, AnchorName = anchorName, Source = pageSelectSource }))
					{
						return true;
					}
				}
			}

			if (url1.IndexOf("file://", StringComparison.Ordinal) == 0)
			{
				url1 = ProducerPathHelper.ConvertFileUrlToFilePath(url1);
				url1 = PathHelper.UrlDecode(url1);
			}

			string? localFilePath = url1?.ToLowerInvariant();

			// The path is skipped when it equals the last preview file path. Otherwise the preview
			// base folder prefix is stripped and the slashes are normalised. Example: base
			// "c:\preview" with "c:\preview\sub\a.html" gives "sub/a.html" for GetPageByUrl.
			if (!string.IsNullOrEmpty(localFilePath) && Context.PagesAndPreview.LastPreviewFilePath != localFilePath)
			{
				WebProject webProject = MainHost.Instance.Project;
				if (webProject.IsLoaded)
				{
					var pathToStrip = webProject.CompletePaths("$(WebPreviewBaseFolder)").ToLowerInvariant();

					var filePath = localFilePath;
					if (filePath.IndexOf(pathToStrip, StringComparison.Ordinal) == 0)
					{
						filePath = filePath[pathToStrip.Length..];
						filePath = filePath.Trim('\\', '/');
						filePath = filePath.Replace('\\', '/');
					}

					WebPage? pageToUse = webProject.PageManager.GetPageByUrl(filePath);
					if (!EmptyHelper.IsNullOrEmpty(pageToUse))
					{
						if (SelectPage(new PageSelectInformation
						    {
							    PageID = pageToUse!.ID,
							    AnchorName = anchorName,
							    Source = pageSelectSource
						    }))
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}

	//----------------------------------------------------------------
	private bool SelectPage(PageSelectInformation information)
	{
		if (information.PageID <= 0 || information.PageID == Context.PagesAndPreview.TreeCurrentPageId)
		{
			return false;
		}

		if (!MainHost.Instance.Project.IsLoaded)
		{
			return false;
		}

		bool ret = selectPageByIDHelper(information);
		return ret;
	}

	/// <summary>
	/// Success is checked by reading the selection back. The result is false when the tree is null
	/// or has no node with that ID.
	/// </summary>
	private bool selectPageByIDHelper(PageSelectInformation information)
	{
		tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == information.PageID);

		WebPageCompactViewModel? m = tree?.GetSelectedNodeInfo()?.DataItem as WebPageCompactViewModel;
		return m?.Id == information.PageID;
	}

	//----------------------------------------------------------------
	private static bool containsNoFollowFragment(string? url)
	{
		if (!string.IsNullOrEmpty(url))
		{
			url = url.ToLowerInvariant();
		}
		return !string.IsNullOrEmpty(url)
		       && (url.Contains("facebook.com/plugins")
		           || url.Contains("mediacdn.disqus.com")
		           || url.Contains("disqus.com/embed")
		           || url.Contains("youtube-nocookie.com/embed")
		           || url.Contains("youtube.com/embed")
		           || url.Contains("player.vimeo.com/video")
		           || url.Contains("myvideo.de/embed")
		           || url.Contains("gmodules.com/gadgets")
		           || url.Contains("platform.twitter.com/widgets")
		          );
	}

	//----------------------------------------------------------------
	private static bool isLocalHttpPreviewServerUrl(string urlLowerCase)
	{
		if (string.IsNullOrEmpty(urlLowerCase))
		{
			return false;
		}

		string baseUrl = MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl;

		bool ret = urlLowerCase.StartsWithNoCase(baseUrl);
		return ret;
	}

	/// <summary>
	/// Re-reads a single page from the page manager into its existing node. A null ID matches no
	/// node, and it returns silently when the node, the loaded project or the page is missing.
	/// </summary>
	public async Task RefreshNodeData(int? pageId)
	{
		WebPageCompactViewModel? node = Context.PagesAndPreview.TreeDataSource?.FirstOrDefault(n => n.Id == pageId);
		if (node == null)
		{
			return;
		}

		if (!MainHost.Instance.Project.IsLoaded)
		{
			return;
		}

		WebPage? page = MainHost.Instance.Project.PageManager.GetPageByID(pageId);
		if (page == null)
		{
			return;
		}
		node.FillFromOther(page);

		await InvokeAsync(StateHasChanged);
	}

	//----------------------------------------------------------------
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (Context.PagesAndPreview.TreeDataSource == null)
		{
			builder.OpenComponent<Loading>(0);
			builder.AddComponentParameter(1, "AlternativeText", "Seiten laden…");
			builder.AddComponentParameter(2, "CssClass", "p-3");
			builder.CloseComponent();
			return;
		}

		builder.OpenComponent<DxContextMenu>(3);
		builder.AddComponentParameter(4, "Items", (RenderFragment)buildPageContextMenuItems);
		builder.AddComponentReferenceCapture(5, value => contextMenuPage = (DxContextMenu)value);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenu>(6);
		builder.AddComponentParameter(7, "Items", (RenderFragment)buildProjectFolderContextMenuItems);
		builder.AddComponentReferenceCapture(8, value => contextMenuProjectFolder = (DxContextMenu)value);
		builder.CloseComponent();

		// Nodes expand and collapse on double click, so a single click only selects.
		builder.OpenComponent<ZetaDxTreeView>(9);
		builder.AddComponentParameter(10, "Data", Context.PagesAndPreview.TreeDataSource);
		builder.AddComponentParameter(11, "CssClass", "pagetree");
		builder.AddComponentParameter(12, "ExpandButtonIconCssClass", "bi bi-chevron-right");
		builder.AddComponentParameter(13, "CollapseButtonIconCssClass", "bi bi-chevron-down");
		builder.AddComponentParameter(14, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.NodeDoubleClick);
		builder.AddComponentParameter(15, "AllowSelectNodes", true);
		builder.AddComponentParameter(16, "SelectionChanged", EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, SelectionChanged));
		builder.AddComponentParameter(17, "DataMappings", (RenderFragment)buildTreeDataMappings);
		builder.AddComponentParameter(18, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)buildNodeTextTemplate);
		builder.AddComponentReferenceCapture(19, value => tree = (ZetaDxTreeView)value);
		builder.CloseComponent();
	}

	/// <summary>
	/// Item icons and visibility are read from the fields at render time, after OnContextMenu has
	/// recalculated them. Items given no visible value keep the component's default.
	/// </summary>
	private void buildPageContextMenuItems(RenderTreeBuilder builder)
	{
		addContextMenuItem(builder, 0, "Neue Seite einfügen", "bi bi-plus", onClick(OnNewChildPage), visible: true);
		addContextMenuItem(builder, 1, "Ausschneiden", "", onClick(OnCutPage), visible: true, beginGroup: true);
		addContextMenuItem(builder, 2, "Kopieren", "", onClick(OnCopyPage), visible: true);
		addContextMenuItem(builder, 3, "Einfügen", "", onClick(OnPasteToPage), visible: true);
		addContextMenuItem(builder, 4, "Löschen", "", onClick(OnDeletePage), visible: true);
		addContextMenuItem(builder, 5, "Seiten organisieren", "", onClick(OnMoveReorderPages), beginGroup: true);
		addContextMenuItem(builder, 6, "Seite wird veröffentlicht", publishPageMenuIconCssClass, onClick(OnPublishPageToggle), visible: true, beginGroup: true);
		addContextMenuItem(builder, 7, "Seite im Navigationsmenü anzeigen", showPageInNavigationMenuIconCssClass, onClick(OnShowPageInNavigationMenuToggle), visible: isVisibleShowPageInNavigationMenu);
	}

	private void buildProjectFolderContextMenuItems(RenderTreeBuilder builder)
	{
		addContextMenuItem(builder, 0, "Neue Seite einfügen", "bi bi-plus", onClick(OnNewChildPage), visible: true);
		addContextMenuItem(builder, 1, "Einfügen", "", onClick(OnPasteToProjectFolder), visible: canPasteToProjectFolder);
		addContextMenuItem(builder, 2, "Löschen", "", onClick(OnDeleteProjectFolder), visible: true);
		addContextMenuItem(builder, 3, "Seiten organisieren", "", onClick(OnMoveReorderPages), beginGroup: true);
		// This item has no click handler; it opens the submenu built by
		// buildAdvancedProjectFolderContextMenuItems.
		addContextMenuItem(builder, 4, "Erweitert", "", beginGroup: true, items: buildAdvancedProjectFolderContextMenuItems);
	}

	private void buildAdvancedProjectFolderContextMenuItems(RenderTreeBuilder builder)
	{
		addContextMenuItem(builder, 0, "Neuen Projektordner einfügen", "", onClick(OnAddNewProjectFolder), beginGroup: true);
		addContextMenuItem(builder, 1, "Vorhandene Website als neuen Projektordner importieren", "", onClick(OnImportWebsiteAsNewProjectFolder), visible: canImportWebsiteAsNewProjectFolder);
		addContextMenuItem(builder, 2, "Ansicht aktualisieren", "bi bi-arrow-clockwise", onClick(OnRefreshView), beginGroup: true);
	}

	/// <summary>
	/// Two overloads let both synchronous and asynchronous handlers become callbacks bound to this
	/// component, so Blazor re-renders it after each handler runs.
	/// </summary>
	private EventCallback<ContextMenuItemClickEventArgs> onClick(Action<ContextMenuItemClickEventArgs> handler)
	{
		return EventCallback.Factory.Create(this, handler);
	}

	private EventCallback<ContextMenuItemClickEventArgs> onClick(Func<ContextMenuItemClickEventArgs, Task> handler)
	{
		return EventCallback.Factory.Create(this, handler);
	}

	/// <summary>
	/// Each item is wrapped in a region keyed by its sequence, so the inner sequence numbers 0 to 6
	/// can repeat across items. Null optional arguments are not passed at all, which leaves the
	/// component defaults in place.
	/// </summary>
	private static void addContextMenuItem(
		RenderTreeBuilder builder,
		int sequence,
		string text,
		string iconCssClass,
		EventCallback<ContextMenuItemClickEventArgs>? click = null,
		bool? visible = null,
		bool? beginGroup = null,
		RenderFragment? items = null)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxContextMenuItem>(0);
		builder.AddComponentParameter(1, "Text", text);
		builder.AddComponentParameter(2, "IconCssClass", iconCssClass);
		if (click is { } clickCallback)
		{
			builder.AddComponentParameter(3, "Click", clickCallback);
		}
		if (visible is { } isVisible)
		{
			builder.AddComponentParameter(4, "Visible", isVisible);
		}
		if (beginGroup is { } isBeginGroup)
		{
			builder.AddComponentParameter(5, "BeginGroup", isBeginGroup);
		}
		if (items != null)
		{
			builder.AddComponentParameter(6, "Items", items);
		}
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Maps view-model properties onto the tree: Id is the key and ParentId the parent key, which
	/// is how the flat list is shown as a hierarchy.
	/// </summary>
	private static void buildTreeDataMappings(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxTreeViewDataMapping>(0);
		builder.AddComponentParameter(1, "Text", "VisualNameForTreeNode");
		builder.AddComponentParameter(2, "Key", "Id");
		builder.AddComponentParameter(3, "IconCssClass", "IconCssClass");
		builder.AddComponentParameter(4, "ParentKey", "ParentId");
		builder.CloseComponent();
	}

	/// <summary>
	/// Each node shows its text, where a right click opens the context menu and the browser's own
	/// menu is suppressed. It also shows a gear icon that opens the properties and a list icon that
	/// opens the same context menu on a left click.
	/// </summary>
	private RenderFragment buildNodeTextTemplate(ITreeViewNodeInfo nodeInfo) => builder =>
	{
		WebPageCompactViewModel dataItem = (WebPageCompactViewModel)nodeInfo.DataItem;

		builder.OpenElement(0, "span");
		builder.AddAttribute(1, "class", "zp-treeview-item-text");
		builder.AddAttribute(2, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
		builder.AddEventPreventDefaultAttribute(3, "oncontextmenu", true);
		builder.AddContent(4, dataItem.VisualNameForTreeNode);
		builder.CloseElement();

		builder.OpenElement(5, "span");
		builder.AddAttribute(6, "class", "zp-treeview-item-menu");

		builder.OpenElement(7, "span");
		builder.AddAttribute(8, "class", "bi bi-gear");
		builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnEditProperties(e, nodeInfo, nodeInfo.Level, dataItem)));
		builder.OpenElement(10, "a");
		builder.AddAttribute(11, "href", dataItem.Id);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(12, "span");
		builder.AddAttribute(13, "class", "bi bi-list");
		builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
		builder.OpenElement(15, "a");
		builder.AddAttribute(16, "href", dataItem.Id);
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	};
}
