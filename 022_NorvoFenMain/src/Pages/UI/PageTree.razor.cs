/*
 * Runs the page tree panel: it builds a flat list of page view models from the loaded project's
 * page manager, stores it in the shared Context.PagesAndPreview state, and asks the tree control
 * to expand and select nodes by page ID. Project-loaded and reload-tree notifications, added in
 * OnInitializedAsync and removed in Dispose, rebuild that list through CheckFill. Context-menu
 * handlers first record the clicked model and node in the shared context, and most menu actions
 * are then queued on the host's idle queue for controller objects to carry out. Later changes are
 * patched into the existing list by the insert, update and remove methods, which notify the page
 * URL lookup and re-sort the list. Preview navigation reaches the tree through CheckSync, which
 * maps preview-server URLs to page IDs.
 */
#nullable enable

using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen;
using NorvoFen.BackendRuntime;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.Pages.UI.Operations.Page.Activate;
using NorvoFen.Main.Pages.UI.Operations.Page.Add;
using NorvoFen.Main.Pages.UI.Operations.Page.Copy;
using NorvoFen.Main.Pages.UI.Operations.Page.Cut;
using NorvoFen.Main.Pages.UI.Operations.Page.Delete;
using NorvoFen.Main.Pages.UI.Operations.Page.Import;
using NorvoFen.Main.Pages.UI.Operations.Page.MoveUpDown;
using NorvoFen.Main.Pages.UI.Operations.Page.Paste;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.Pages.UI
{
	public partial class PageTree : MainComponentChildPanelsBase, IDisposable
	{
		[Parameter]
		public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingNow { get; set; }
		[Parameter]
		public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingAferLoadContent { get; set; }
		[Parameter]
		public EventCallback<PageTreeSelectedPageChangedEventArgs> SelectedPageChanged { get; set; }
		[Parameter]
		public EventCallback<PageTreeNewChildPageClickedEventArgs> NewChildPageClicked { get; set; }
		[Parameter]
		public EventCallback<PageTreePropertiesClickedEventArgs> PropertiesClicked { get; set; }

		/// <summary>
		/// Tree control reference; it may be unset, so every call goes through the null-conditional
		/// operator and silently does nothing while it is null.
		/// </summary>
		ZetaDxTreeView? tree;
		/// <summary>
		/// OnContextMenu picks this menu or contextMenuProjectFolder depending on whether the
		/// clicked model is a project folder.
		/// </summary>
		DxContextMenu? contextMenuPage;
		DxContextMenu? contextMenuProjectFolder;
		/// <summary>
		/// The icon classes and flags below are recomputed by recalculateUpdateUI from the model
		/// recorded for the current context menu.
		/// </summary>
		string? showPageInNavigationMenuIconCssClass;
		string? publishPageMenuIconCssClass;
		bool isVisibleShowPageInNavigationMenu;
		bool canPasteToProjectFolder;
		bool canImportWebsiteAsNewProjectFolder;
		bool canAddSubPagesToCurrentContext;

		/// <summary>
		/// Refreshes the context-menu state; when no context-menu model is recorded, both icon
		/// classes become empty and both page-related flags become false.
		/// </summary>
		private void recalculateUpdateUI()
		{
			// The clipboard check is run on the main form's UI thread and blocks until it
			// finishes, so the flag is set before the method continues.
			FormHelper.InvokeBlockingOnUiThread(Context.MainForm, () =>
			{
				canPasteToProjectFolder = ProducerClipboard.IsPageOnClipboard;
			});
			
			// Website import needs both a loaded project and the licensed import feature.
			canImportWebsiteAsNewProjectFolder = MainHost.Instance.Project.IsLoaded && LicensingV17.LicenseManager.Instance.HasFeature(LicensingV17.FeatureTypes.WebsiteImport);

			var model = Context.PagesAndPreview.TreeContextMenuCurrentModel;
			if (model is null)
			{
				showPageInNavigationMenuIconCssClass = "";
				publishPageMenuIconCssClass = "";
				isVisibleShowPageInNavigationMenu = false;
				canAddSubPagesToCurrentContext = false;
			}
			else
			{
				showPageInNavigationMenuIconCssClass = model.Visible ? "bi bi-check" : "";
				publishPageMenuIconCssClass = model.Active ? "bi bi-check" : "";
				// The navigation-menu toggle is offered only for published (Active) pages, while
				// its check mark follows Visible.
				isVisibleShowPageInNavigationMenu = model.Active;
				canAddSubPagesToCurrentContext = PageTreePermissionHelper.CanAddSubPages(model);
			}
		}

		public PageTree()
		{
			LogAndTraceHelper.LogInfo("PageTree.ctor");
		}

		/// <summary>
		/// Nothing awaits this async void handler, so exceptions are caught here and passed to the
		/// host's exception notification instead of escaping.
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
		/// Skips the rebuild only when not forced, the data source exists and has entries, and
		/// WantFill is false; for example 12 entries with WantFill false returns at once, while an
		/// empty list is rebuilt. selectId is passed on to populateRoot.
		/// </summary>
		public async Task CheckFill(bool force = false, int? selectId = null)
		{
			if (!force && Context.PagesAndPreview.TreeDataSource is {} ds && ds.Count > 0 && !Context.PagesAndPreview.WantFill)
				return;
			await populateRoot(selectId);
		}

		/// <summary>
		/// Leaves the current list untouched when no project is loaded.
		/// </summary>
		private async Task populateRoot(int? selectId = null)
		{
			var project = MainHost.Instance.Project;

			if (!project.IsLoaded)
				return;

			var projectFolders = project.PageManager.GetAllVisualPageInfoProjectFolders();
			// With exactly one project folder that folder becomes the display root and its ID is
			// passed to GetAllPagesFlat; with zero or several folders the root ID stays null and
			// the mode is RootIsParent, so First is never called on an empty list.
			Context.PagesAndPreview.TreeRootMode = projectFolders.Count == 1 ? TreeRootMode.RootIsProjectFolder : TreeRootMode.RootIsParent;

			int? displayRootId = Context.PagesAndPreview.TreeRootMode == TreeRootMode.RootIsProjectFolder ? projectFolders.First().ID : null;

			// Null entries are dropped before Transform turns the pages into the view-model list
			// stored as the tree data source.
			var dataSource = project.PageManager.GetAllPagesFlat(displayRootId)
				.Where(p => p is not null)
				.Select(p => p)
				.ToList()
				.Transform()
				;

			Context.PagesAndPreview.TreeDataSource = dataSource;
			// A re-render with the new list is requested on the renderer's dispatcher before the
			// selection calls below.
			await InvokeAsync(StateHasChanged);

			// The pattern is true for null, zero and negative IDs. The fallback picks the first
			// Page-type entry that has no positive parent or whose parent is its own project
			// folder, i.e. a top-level page.
			if (selectId is not > 0)
			{
				// Select first root page:
				if (Context.PagesAndPreview.TreeDataSource
					?.FirstOrDefault(n => n.Type == PageType.Page && (n.ParentId is null or <= 0 ||
																	  n.ParentId == n.ProjectFolderId)
							) is { } dsNode)
				{
					// Each predicate casts the node's DataItem to the page view model and compares
					// IDs; the node is selected, then its ancestors are expanded.
					tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == dsNode?.Id);
					tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == dsNode?.Id);
				}

			}
			else
			{
				tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == selectId);
				tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == selectId);
			}
		}

		/// <summary>
		/// Without node info the selection information carries no page and no node, only this
		/// component.
		/// </summary>
		private PageTreeSelectionInformation calculateSelectionInfo(TreeViewNodeEventArgs obj, WebPageCompactViewModel? data)
		{
			if (obj.NodeInfo is {} nodeInfo)
			{
				return new(data, nodeInfo, this);
			}
			else
			{
				return new(null, null, this);
			}
		}

		/// <summary>
		/// Events without a node are ignored; otherwise the selected page is reported to the parent
		/// through SelectedPageChanged.
		/// </summary>
		private async Task SelectionChanged(TreeViewNodeEventArgs obj)
		{
			if (obj.NodeInfo is null)
				return;

			var data = (WebPageCompactViewModel)obj.NodeInfo?.DataItem;

			await SelectedPageChanged.InvokeAsync(new(calculateSelectionInfo(obj, data)));
		}

		/// <summary>
		/// True only for a null data source; an empty list counts as filled here, whereas CheckFill
		/// rebuilds an empty list.
		/// </summary>
		public bool NeedFill => Context.PagesAndPreview.TreeDataSource is null;




		/// <summary>
		/// Selecting the right-clicked node first makes CurrentlySelectedTreeNode return that node,
		/// which is stored with the model so recalculateUpdateUI and the menu handlers act on the
		/// clicked entry. No menu appears if the matching menu reference is null.
		/// </summary>
		private async Task OnContextMenu(MouseEventArgs e, WebPageCompactViewModel model)
		{
			tree?.SelectNode(n => ReferenceEquals(n.DataItem, model));
			Context.PagesAndPreview.TreeContextMenuCurrentNode = CurrentlySelectedTreeNode;
			Context.PagesAndPreview.TreeContextMenuCurrentModel = model;
			recalculateUpdateUI();
			
			if (model.IsProjectFolder)
			{
				if (contextMenuProjectFolder is not null)
					await contextMenuProjectFolder.ShowAsync(e);
			}
			else
			{
				if (contextMenuPage is not null)
					await contextMenuPage.ShowAsync(e);
			}
		}

		/// <summary>
		/// Records the clicked node and model the same way as the context menu, logs the page, and
		/// raises PropertiesClicked with the model and the given node info.
		/// </summary>
		private async Task OnEditProperties(MouseEventArgs e, ITreeViewNodeInfo nodeInfo, int level, WebPageCompactViewModel model)
		{
			tree?.SelectNode(n => ReferenceEquals(n.DataItem, model));
			Context.PagesAndPreview.TreeContextMenuCurrentNode = CurrentlySelectedTreeNode;
			Context.PagesAndPreview.TreeContextMenuCurrentModel = model;
			LogAndTraceHelper.LogInfo($"Seite bearbeiten: '{Context.PagesAndPreview.TreeContextMenuCurrentModel.NameOrTitle}', " +
									  $"ID {Context.PagesAndPreview.TreeContextMenuCurrentModel.Id}.");
			await PropertiesClicked.InvokeAsync(new PageTreePropertiesClickedEventArgs(Context.PagesAndPreview.TreeContextMenuCurrentModel, nodeInfo));
		}

		/// <summary>
		/// Needs both a model and a node recorded by an earlier context menu or properties click;
		/// otherwise the click does nothing.
		/// </summary>
		private async Task OnNewChildPage(ContextMenuItemClickEventArgs e)
		{
			
			if (Context.PagesAndPreview is { TreeContextMenuCurrentModel: not null, TreeContextMenuCurrentNode: not null} ctx) 
			{
				LogAndTraceHelper.LogInfo($"Neue Seite zu Seite #{Context.PagesAndPreview.TreeContextMenuCurrentModel.Id} " +
										  $"'{Context.PagesAndPreview.TreeContextMenuCurrentModel.NameOrTitle}' hinzufügen.");

				await NewChildPageClicked.InvokeAsync(new PageTreeNewChildPageClickedEventArgs(Context.PagesAndPreview.TreeContextMenuCurrentModel,
																								  Context.PagesAndPreview.TreeContextMenuCurrentNode));
			}
		}

		/// <summary>
		/// The cut runs later as an idle-queue job; the success toast appears only if CutPage
		/// returns without throwing.
		/// </summary>
		private void OnCutPage(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.Add("CutPage", () =>
			{
				var controller = new MainTreeCutPageController(Context, this);
				controller.CutPage();
				Toast.ShowSuccess("Seite wurde in die Zwischenablage ausgeschnitten.");
			});
		}

		/// <summary>
		/// Same queued pattern as cutting, but the copy controller is created without a reference
		/// to this tree.
		/// </summary>
		private void OnCopyPage(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.Add("CopyPage", () =>
			{
				var controller = new MainTreeCopyPageController(Context);
				controller.CopyPage();
				Toast.ShowSuccess("Seite wurde in die Zwischenablage kopiert.");
			});
		}

		/// <summary>
		/// PastePage gets false here and true in OnPasteToProjectFolder, matching the two menu
		/// entries.
		/// </summary>
		private void OnPasteToPage(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.Add("Seite aus Zwischenablage einfügen.", () =>
			{
				var controller = new MainTreePastePageController(Context, this);
				controller.PastePage(false);
			});
		}

		private void OnPasteToProjectFolder(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.Add("Seite aus Zwischenablage in Projektordner einfügen.", () =>
			{
				var controller = new MainTreePastePageController(Context, this);
				controller.PastePage(true);
			});
		}

		/// <summary>
		/// AddAsync queues an awaited job; the controller receives the modal and Swal dialog
		/// services for its interaction.
		/// </summary>
		private void OnDeletePage(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Seite in Baum löschen.", async () =>
			{
				var controller = new MainTreeDeletePageController(Context, this, Modal, Swal);
				await controller.DeletePage();
			});
		}

		private void OnDeleteProjectFolder(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Projektordner in Baum löschen.", async () =>
			{
				var controller = new MainTreeDeleteProjectFolderController(Context, this, Modal, Swal);
				await controller.DeleteProjectFolder();
			});
		}

		/// <summary>
		/// Public so callers outside the context menu can start a reorder. When Reorder returns
		/// true, a second queued job forces a full rebuild and tries to reselect the page recorded
		/// in TreeSelectionInformation; a false result leaves the tree as it is.
		/// </summary>
		public void DoReorderPages()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Seite in Baum organisieren (Drag&Drop, usw.).", async () =>
			{
				bool organized = await new MainTreeReorderController(Context).Reorder(Modal);

				if (organized)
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

		/// <summary>
		/// Runs immediately rather than through the idle queue.
		/// </summary>
		private void OnShowPageInNavigationMenuToggle(ContextMenuItemClickEventArgs e)
		{
			var controller = new MainTreeActivatePageController(Context, this);
			controller.TogglePageVisibleState();
		}

		/// <summary>
		/// Menu state is recomputed after toggling because the publish check mark and the
		/// navigation-menu entry both depend on Active.
		/// </summary>
		private void OnPublishPageToggle(ContextMenuItemClickEventArgs e)
		{
			var controller = new MainTreeActivatePageController(Context, this);
			controller.TogglePageActiveState();
			recalculateUpdateUI();
		}

		private void OnAddNewProjectFolder(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Neuen Projektordner hinzufügen.", async () =>
			{
				await new MainTreeAddProjectFolderController(this, Modal).AddProjectFolderToWebProject();
			});
		}

		private void OnImportWebsiteAsNewProjectFolder(ContextMenuItemClickEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Projekt in Baum als neuer Projektordner importieren.", async () =>
			{
				await new MainTreeImportPagesController(Context, this, Modal).ImportPagesFromWebProject();
			});
		}

		/// <summary>
		/// Forces a rebuild even when the list is already filled.
		/// </summary>
		private async Task OnRefreshView(ContextMenuItemClickEventArgs e)
		{
			await CheckFill(true);
		}

		/// <summary>
		/// Null when there is no tree, no selection, or the selected item is not a page view model.
		/// </summary>
		public WebPageCompactViewModel? GetCurrentlySelectedPage()
		{
			return tree?.GetSelectedNodeInfo()?.DataItem as WebPageCompactViewModel;
		}

		public ITreeViewNodeInfo? CurrentlySelectedTreeNode => tree?.GetSelectedNodeInfo(); 
		
		/// <summary>
		/// Clears both the control's data and the shared list, after which NeedFill is true and
		/// CheckFill will rebuild.
		/// </summary>
		public async Task Clear()
		{
			if (tree is not null)
				tree.Data = null;
			Context.PagesAndPreview.TreeDataSource = null;
			await Task.CompletedTask;
		}

		/// <summary>
		/// Counts project-folder entries anywhere in the flat list, not top-level nodes; for
		/// example 2 folders among 30 pages gives 2, and a null data source gives 0.
		/// </summary>
		public int RootNodeCount()
		{
			if (Context.PagesAndPreview.TreeDataSource is not {} ds)
				return 0;
			return ds.Count(n => n.IsProjectFolder);
		}
		
		/// <summary>
		/// Subscribes to the shared communication events; Dispose removes the same two handlers.
		/// </summary>
		protected override Task OnInitializedAsync()
		{
			Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
			Context.Communication.OnNeedReloadPageTree.Add(OnNeedReloadPageTree, true);
			return base.OnInitializedAsync();
		}

		#region IDisposable Support
		/// <summary>
		/// Unsubscribing stops the shared communication object from calling into a disposed
		/// component.
		/// </summary>
		void IDisposable.Dispose()
		{
			Context.Communication.OnProjectLoaded.Remove(OnProjectLoaded);
			Context.Communication.OnNeedReloadPageTree.Remove(OnNeedReloadPageTree);
		}
		#endregion

		/// <summary>
		/// When the tree has no selection and the list has entries, the first list entry is
		/// selected and expanded; this may be a project folder, unlike the first-root-page choice
		/// in populateRoot.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			if (tree is not null && tree.GetSelectedNodeInfo() is null &&
				Context.PagesAndPreview.TreeDataSource is { } ds && ds.Any())
			{
				// Select first root node by default:
				var firstNodeData = Context.PagesAndPreview.TreeDataSource.First();
				tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == firstNodeData.Id);
				tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == firstNodeData.Id);
			}
		}

		/// <summary>
		/// Handles a page ID left by the insert and update methods. The property is cleared before
		/// selecting, so each request is handled once, and the ID is copied to a local for the
		/// lambdas.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (Context.PagesAndPreview.TreeSelectPageIdInNextTurn is { } pageId)
			{
				int id = pageId;
				Context.PagesAndPreview.TreeSelectPageIdInNextTurn = null;

				tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == id);
				tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == id);
			}
		}

		/// <summary>
		/// Removes the page and its descendants from the list, notifies the URL lookup for each ID,
		/// re-renders, then selects the parent or the first remaining entry. A null page, missing
		/// tree or page not in the list is logged and leaves the list untouched.
		/// </summary>
		public async Task RemoveChildPage(WebPage page)
		{
			if (page is null)
			{
				LogAndTraceHelper.LogWarn($"Zu löschende Seite ist NULL.");
				return;
			}

			if (tree is null)
			{
				LogAndTraceHelper.LogWarn($"Seitenbaum ist NULL. Kann Seite #{page.ID} '{page.TitleOrName}' deshalb NICHT löschen.");
				return;
			}

			// The pattern rejects both a null result from a missing data source and a -1 from
			// FindIndex.
			int? indexOfPage = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == page.ID);
			if (indexOfPage is not >= 0)
			{
				LogAndTraceHelper.LogWarn($"Seite #{page.ID} '{page.TitleOrName}' nicht im Seitenbaum gefunden.");
				return;
			}

			// Descendants come from the list's own ParentId links, depth-first, with the page's
			// own ID put in front. Example: page 5 with children 7 and 9, and 11 under 7, gives
			// [5, 7, 11, 9] and logs 3 child pages.
			var idsToRemove = getAllChildrenIds(page.ID, Context.PagesAndPreview.TreeDataSource ?? new());
			idsToRemove.Insert(0, page.ID); 
			LogAndTraceHelper.LogInfo($"Seite #{page.ID} '{page.TitleOrName}' und {idsToRemove.Count - 1} Kinderseiten löschen.");

			foreach (int id in idsToRemove)
			{
				// RemoveAll returns the number removed; zero only logs a warning, and the URL
				// lookup is still told the ID was deleted.
				int? indexToRemove = Context.PagesAndPreview.TreeDataSource?.RemoveAll(d => d.Id == id);
				if (indexToRemove is not > 0)
				{
					LogAndTraceHelper.LogWarn($"Seite #{id} nicht im Seitenbaum gefunden.");
				}

				Context.PagesAndPreview.PageUrlLookup.NotifyPageDeleted(id);
			}

			await InvokeAsync(StateHasChanged);

			WebPage? parentPage = page.ParentPage;
			// A parent that is null or a project folder means the page was top-level, so the first
			// remaining entry is selected instead; SelectPage skips it if that ID is already the
			// current page.
			if (parentPage is null or { IsProjectFolder: true })
			{
				// Seite was on root level, it had no parent.
				// Deshalb nun auf root Node im Baum umschalten:
				WebPageCompactViewModel? firstRoot = Context.PagesAndPreview.TreeDataSource?.FirstOrDefault();
				if (firstRoot is not null)
				{
					SelectPage(new PageSelectInformation
					{
						Source = PageSelectSource.OnNavigatingHandler,
						PageID = firstRoot.Id
					});
				}
			}
			else
			{
				SelectPage(new PageSelectInformation
				{
					Source = PageSelectSource.OnNavigatingHandler,
					PageID = parentPage.ID
				});
			}
		}

		/// <summary>
		/// Recursive preorder walk that scans the whole list at every level; the result excludes
		/// parentId itself and is empty when nothing has that parent.
		/// </summary>
		private static List<int> getAllChildrenIds(int parentId, List<WebPageCompactViewModel> pages)
		{
			var ids = new List<int>();
			var plain = pages.Where(p => p.ParentId == parentId).ToList();
			foreach (var p in plain)
			{
				ids.Add(p.Id);
				ids.AddRange(getAllChildrenIds(p.Id, pages));
			}
			return ids;
		}

		/// <summary>
		/// Among these kinds, UpdateChildPage acts differently only for FromPaste.
		/// </summary>
		public enum UpdateKind
		{
			FromEdit,
			FromPaste,
			FromActivate,
		}
		
		/// <summary>
		/// Refreshes existing entries in place from the given pages; pages missing from the list
		/// are skipped, yet all IDs go to NotifyPageMoved. After re-sorting, the first page is
		/// selected once the next render completes.
		/// </summary>
		public async Task UpdateChildPages(params WebPage[] pages)
		{
			if (pages.Length == 0)
				return;
			if (tree is null)
				return;

			foreach (var page in pages)
			{
				int? index = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == page.ID);
				if (index is not >= 0)
					continue;

				var item = Context.PagesAndPreview.TreeDataSource![index.Value];
				item.FillFromOther(page);
			}

			Context.PagesAndPreview.PageUrlLookup.NotifyPageMoved(pages.Select(p => p.ID).ToArray());
			Context.PagesAndPreview.TreeDataSource.SortIntelli();
			Context.PagesAndPreview.TreeSelectPageIdInNextTurn = pages.First().ID;
			await InvokeAsync(StateHasChanged);
		}
		
		/// <summary>
		/// Does nothing for a null page, a missing tree or a page not in the list. Otherwise the
		/// entry is refreshed, the URL lookup notified, the list re-sorted and the page selected
		/// after the next render.
		/// </summary>
		public async Task UpdateChildPage(WebPage page, UpdateKind updateKind)
		{
			if (page is null)
				return;
			if (tree is null)
				return;

			int? index = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == page.ID);
			if (index is not >= 0)
				return;

			var item = Context.PagesAndPreview.TreeDataSource![index.Value];
			item.FillFromOther(page);

			Context.PagesAndPreview.PageUrlLookup.NotifyPageMoved(page.ID);

			if (updateKind == UpdateKind.FromPaste)
			{
				// After a paste, descendants are refreshed from the page manager as well; the
				// page's own ID is filtered out because it was refreshed above.
				var childPagesIDs = MainHost.Instance.Project.PageManager.GetAllChildPageIDsDeep(page.ID, PageActiveMode.All, PageDirtyMode.All, StoreInformation.All).Where(id => id != page.ID);
				foreach (var childPagesID in childPagesIDs)
				{
					int? index2 = Context.PagesAndPreview.TreeDataSource?.FindIndex(d => d.Id == childPagesID);
					// The lifted comparison is false for null, so IDs missing from the list are
					// skipped, as are IDs the page manager cannot resolve.
					if (index2 >= 0)
					{
						var childPage = MainHost.Instance.Project.PageManager.GetPageByID(childPagesID);
						if (childPage is not null)
						{
							var item2 = Context.PagesAndPreview.TreeDataSource![index2.Value];
							item2.FillFromOther(childPage);
							Context.PagesAndPreview.PageUrlLookup.NotifyPageMoved(childPage!.ID);
						}
					}
				}
			}

			Context.PagesAndPreview.TreeDataSource.SortIntelli();
			Context.PagesAndPreview.TreeSelectPageIdInNextTurn = item.Id;
			await InvokeAsync(StateHasChanged);
		}
		
		/// <summary>
		/// Adds the new page and all its deep descendants from the page manager as fresh view
		/// models, creating the list if needed, notifies the URL lookup for each added ID, and
		/// re-sorts. The new page is selected after the next render.
		/// </summary>
		public async Task InsertChildPage(WebPage page)
		{
			var newItem = page.Transform();
			Context.PagesAndPreview.TreeSelectPageIdInNextTurn = newItem.Id;
			Context.PagesAndPreview.TreeDataSource ??= new();
			var project = MainHost.Instance.Project;
			var childPageIds = project.PageManager.GetAllChildPageIDsDeep(page.ID, PageActiveMode.All, PageDirtyMode.All, StoreInformation.All).Where(id => id != page.ID);
			var childPages = project.PageManager.GetPagesWithIDs(childPageIds.ToArray());
			var allItems = childPages.Select(p => p.Transform()).ToList();
			var toAdd = new List<WebPageCompactViewModel> { newItem };
			toAdd.AddRange(allItems);
			foreach (var item in toAdd)
			{
				Context.PagesAndPreview.TreeDataSource.Add(item);
				Context.PagesAndPreview.PageUrlLookup.NotifyNewPageAdded(item.Id);
			}
			Context.PagesAndPreview.TreeDataSource.SortIntelli();
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// An optional forced refill runs before the page ID is checked, so a non-positive ID
		/// throws only after the tree has been rebuilt.
		/// </summary>
		public async Task Goto(GotoSelectInfo gotoSelectInfo)
		{
			if (gotoSelectInfo.RefillTree)
			{
				await CheckFill(true);
			}

			int pageId = gotoSelectInfo.PageID;
			if (pageId <= 0)
				throw new Exception("Keine Seiten-ID angegeben.");

			// When a content element is also named, the inline-editing event is raised at once if
			// its page is already current, otherwise the after-load variant is raised so the
			// parent can select it once the content has loaded.
			if (gotoSelectInfo.ID > 0 && gotoSelectInfo.Type != AreaNodeType.None)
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

		/// <summary>
		/// Checks if the given URL maps to an internal page and if so,
		/// selects the corresponding page in the tree.
		/// </summary>
		/// <param name="url">The URL to check.</param>
		/// <param name="frame">The target frame name (optional).</param>
		/// <param name="needFollowLinksIntoTree">Indicates whether links should be followed into the tree. (nullable, default null)</param>
		/// <returns>True if a page was selected in the preview tree.</returns>
		public bool CheckSync(string? url, string? frame,
							  bool? needFollowLinksIntoTree)
		{
			// A null or relative URL makes the Uri constructor throw.
			bool result = false;

			if (trySynchronizePageTreeToInternalUrl(
					new Uri(url!),
					frame,
					PageSelectSource.OnNavigatingHandler)
				)
			{
				LogAndTraceHelper.LogInfo($"Selected page tree for internal URL '{url}'.");
				result = true;
			}
			else
			{
				LogAndTraceHelper.LogInfo($"Skipping selection of page tree for external URL '{url}'.");
			}

			// Applied after the sync attempt, so a changed setting affects only later calls; null
			// keeps the current value.
			if (needFollowLinksIntoTree is not null)
			{
				// A non-null value switches link following on or off.
				Context.PagesAndPreview.NeedFollowLinksIntoTree = needFollowLinksIntoTree.Value;
			}
			return result;
		}

		/// <summary>
		/// Attempts to synchronize the page tree to match an internal URL.
		/// </summary>
		/// <param name="uri">The URL to sync.</param>
		/// <param name="targetFrameName">The target frame name (optional).</param>
		/// <param name="pageSelectSource">The source of the page selection.</param>
		/// <returns>True if selection was successful, else false.</returns>
		/// <remarks>
		/// This method handles resolving URLs to pages and selecting them in the navigation tree.
		/// It first tries resolving page IDs directly from the URL. If that fails, it follows
		/// local file paths. It ensures the URL is local, handles no-follow markers, and
		/// navigates within the loaded project.
		/// </remarks>
		private bool trySynchronizePageTreeToInternalUrl(Uri uri,
														 string? targetFrameName,
														 PageSelectSource pageSelectSource)
		{
			LogAndTraceHelper.LogInfo($"Trying to sync page tree to internal URL '{uri}'.");

			targetFrameName ??= string.Empty;

			string urlWithAnchorMaybe = uri.ToString();
			string urlWithAnchorMaybeLower = urlWithAnchorMaybe.ToLowerInvariant();

			// URLs not starting with the preview server's base URL return false before any other
			// check.
			if (!isLocalHttpPreviewServerUrl(urlWithAnchorMaybeLower))
				return false;

			string targetFrameNameLower = targetFrameName.ToLowerInvariant().Trim();
			// The no-follow marker may appear in either the URL or the target frame name.
			bool noFollow = (urlWithAnchorMaybeLower.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0
							 || (targetFrameNameLower.IndexOf("nopreviewfollow", StringComparison.Ordinal) >= 0));

			if (Context.PagesAndPreview.NeedFollowLinksIntoTree &&
				!noFollow &&
				urlWithAnchorMaybeLower.IndexOf("about:", StringComparison.Ordinal) != 0)
			{
				// Got known preview URL. Strip off possible anchor part:
				string anchorName;
				string urlMaybe = urlWithAnchorMaybe;
				int anchorNameIndex = urlMaybe.LastIndexOf('#');
				if (anchorNameIndex >= 0)
				{
					anchorName = urlMaybe.Substring(anchorNameIndex + 1);
					urlMaybe = urlMaybe.Substring(0, anchorNameIndex);
					urlMaybe = urlMaybe.Trim();
				}
				else
				{
					anchorName = string.Empty;
				}

				string urlMaybeWithoutAnchor = urlMaybe;

				// A page-id query value selects by ID; "...?page-id=42#x" gives page 42 with
				// anchor "x". If selection fails, the lookup branch is skipped and the file-path
				// section below is tried.
				if (urlMaybeWithoutAnchor.Contains("page-id="))
				{
					var match = System.Text.RegularExpressions.Regex.Match(
						urlMaybeWithoutAnchor,
						"page-id=([0-9]+)");

					if (match.Success)
					{
						int pageId = ConvertHelper.ToInt32(match.GetEffectiveMatchGroups()[1].Value);
						if (pageId > 0)
						{
							if (SelectPage(new()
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
					// The URL lookup receives the full URL including any anchor, not the stripped
					// one.
					int pageId = Context.PagesAndPreview.PageUrlLookup.GetPageIDForUrl(urlWithAnchorMaybe);
					if (pageId > 0)
					{
						if (SelectPage(new()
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

				#region Maybe its a normal file URL:

				// File URLs are converted to a local path and URL-decoded before the path
				// comparison below.
				if (urlMaybeWithoutAnchor.IndexOf("file://", StringComparison.Ordinal) == 0)
				{
					urlMaybeWithoutAnchor = ProducerPathHelper.ConvertFileUrlToFilePath(urlMaybeWithoutAnchor);
					urlMaybeWithoutAnchor = System.Net.WebUtility.UrlDecode(urlMaybeWithoutAnchor);
				}

				string? localFileMaybeLower = urlMaybeWithoutAnchor?.ToLowerInvariant();
				// A path equal to the last previewed file path is not looked up again.
				if (!string.IsNullOrEmpty(localFileMaybeLower) &&
					Context.PagesAndPreview.LastPreviewFilePath != localFileMaybeLower)
				{
					// OK, page might have changed to new URL:
					var project = MainHost.Instance.Project;
					if (project.IsLoaded)
					{
						// Paths under the preview base folder become relative with forward
						// slashes; with base "c:\preview", "c:\preview\sub\page.html" becomes
						// "sub/page.html". Other paths are passed to GetPageByUrl unchanged.
						string baseFolderLower = project.CompletePaths("$(WebPreviewBaseFolder)").ToLowerInvariant();

						string maybe = localFileMaybeLower;
						if (maybe.IndexOf(baseFolderLower, StringComparison.Ordinal) == 0)
						{
							maybe = maybe.Substring(baseFolderLower.Length);
							maybe = maybe.Trim('\\', '/');
							maybe = maybe.Replace('\\', '/');
						}

						var page = project.PageManager.GetPageByUrl(maybe);
						if (!page.IsNullOrEmpty())
						{
							if (SelectPage(new()
							{
								PageID = page.ID,
								AnchorName = anchorName,
								Source = pageSelectSource
							}))
							{
								return true;
							}
						}
					}
				}
				#endregion
			}
			return false;
		}

		/// <summary>
		/// Tries to select the page based on the information given.
		/// </summary>
		/// <param name="information">The page selection information.</param>
		/// <returns>True if the page is selected after the selection attempt.</returns>
		/// <remarks>
		/// Nothing is selected if the page is already the current page or no project is loaded.
		/// Otherwise the page is selected in the tree via its ID.
		/// </remarks>
		private bool SelectPage(PageSelectInformation information)
		{
			// Because a page that is already current yields false, callers treat it as not
			// selected; in the URL sync this lets the next lookup strategy run.
			if (information.PageID > 0 &&
				information.PageID == Context.PagesAndPreview.TreeCurrentPageId)
			{
				// No need to select cause we are already on same page:
				return false;
			}

			if (!MainHost.Instance.Project.IsLoaded)
			{
				return false;
			}

			bool success = selectPageByIDHelper(information);

			return success;
		}

		/// <summary>
		/// A helper that selects the page in the tree by ID and checks if it is selected after the attempt.
		/// </summary>
		/// <param name="information">The page selection information.</param>
		/// <returns>True if the page is selected after the selection attempt.</returns>
		/// <remarks>
		/// This method:
		/// 1. Expands the tree to the node with the given page ID.
		/// 2. Selects the node in the tree by page ID.
		/// 3. Returns true if the page with that ID is currently selected.
		/// </remarks>
		private bool selectPageByIDHelper(PageSelectInformation information)
		{
			// The result is read back from the control, so an unknown ID or a null tree gives
			// false.
			tree?.ExpandToNode(n => ((WebPageCompactViewModel)n.DataItem).Id == information.PageID);
			tree?.SelectNode(n => ((WebPageCompactViewModel)n.DataItem).Id == information.PageID);
			return (tree?.GetSelectedNodeInfo()?.DataItem as WebPageCompactViewModel)?.Id == information.PageID;
		}

		/// <summary>
		/// Lowercases the URL and matches it against a fixed set of embed and widget host
		/// fragments; null or empty input gives false.
		/// </summary>
		private static bool containsNoFollowFragment(string? url)
		{
			if (!string.IsNullOrEmpty(url))
			{
				url = url!.ToLowerInvariant();
			}
			return (!string.IsNullOrEmpty(url)
					&& (url.Contains("facebook.com/plugins")
						|| url.Contains("mediacdn.disqus.com")
						|| url.Contains("disqus.com/embed")
						|| url.Contains("youtube-nocookie.com/embed")
						|| url.Contains("youtube.com/embed")
						|| url.Contains("player.vimeo.com/video")
						|| url.Contains("myvideo.de/embed")
						|| url.Contains("gmodules.com/gadgets")
						|| url.Contains("platform.twitter.com/widgets")));
		}

		/// <summary>
		/// The preview server's base URL is read on every call and compared case-insensitively as a
		/// prefix.
		/// </summary>
		private static bool isLocalHttpPreviewServerUrl(string? urlLowerCase)
		{
			if (string.IsNullOrEmpty(urlLowerCase))
				return false;

			string serverUrl = MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl;
			return urlLowerCase.StartsWithNoCase(serverUrl);
		}

		/// <summary>
		/// Refreshes one entry in place without re-sorting or notifying the URL lookup. A null ID
		/// matches no entry, and the method also returns when no project is loaded or the page
		/// manager has no such page.
		/// </summary>
		public async Task RefreshNodeData(int? pageId)
		{
			var node = Context.PagesAndPreview.TreeDataSource?.FirstOrDefault(n => n.Id == pageId);
			if (node is null)
				return;

			if (!MainHost.Instance.Project.IsLoaded)
				return;
	    
			var pg = MainHost.Instance.Project.PageManager.GetPageByID(pageId);
		    if (pg is null)
				return;
		    
			node.FillFromOther(pg);
			await InvokeAsync(StateHasChanged);
		}
	}
}
