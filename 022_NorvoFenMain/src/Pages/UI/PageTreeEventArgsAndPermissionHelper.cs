#nullable enable

using DevExpress.Blazor;

using NorvoFen.Main.App;
using NorvoFen.Main.PageContent.UI;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.UI;

/// <summary>
/// Represents the arguments for the event that is triggered when the page tree requires a content selection
/// during inline editing.
/// </summary>
public sealed class PageTreeNeedSelectContentInInlineEditingEventArgs(int pageId, int elementId, AreaNodeType elementType) : EventArgs
{
	/// <summary>
	/// Gets the unique identifier of the page associated with the current operation.
	/// </summary>
	public int PageId { get; } = pageId;

	/// <summary>
	/// Gets the unique identifier of the element associated with this instance.
	/// </summary>
	public int ElementId { get; } = elementId;

	/// <summary>
	/// Gets the type of the area node associated with the current element.
	/// </summary>
	public AreaNodeType ElementType { get; } = elementType;
}

/// <summary>
/// Represents the arguments for the event triggered when a new child page is clicked in the page tree.
/// </summary>
public sealed class PageTreeNewChildPageClickedEventArgs(WebPageCompactViewModel page, ITreeViewNodeInfo nodeInfo) : EventArgs
{
	/// <summary>
	/// Represents a lightweight view model for a web page, containing essential information about the page.
	/// </summary>
	public WebPageCompactViewModel Page { get; } = page;

    /// <summary>
    /// Gets the tree view node information associated with the node that triggered the event.
    /// </summary>
    public ITreeViewNodeInfo NodeInfo { get; } = nodeInfo;
}

/// <summary>
/// Central permission helpers for page tree structure operations.
/// Wraps AccessControlCentral for authorization checks.
/// </summary>
internal static class PageTreePermissionHelper
{
	/// <summary>
	/// Checks whether the current user is allowed to add sub pages to the page identified by the given identifier.
	/// Works for both regular pages and project folders.
	/// </summary>
	public static bool CanAddSubPages(WebPageCompactViewModel? model)
	{
		// A null model means nothing is selected, so adding sub-pages is refused.
		if (model == null)
			return false;

		// Without a loaded project there is no page manager to look the page up in, so the check
		// fails closed.
		WebProject project = AppHost.MainHost.Instance.Project;
		if (!project.IsLoaded)
			return false;

		// Project folders and pages share the view model but are looked up through different page
		// manager methods; using the wrong one yields null and therefore false.
		WebPage? page = model.IsProjectFolder
			? project.PageManager.GetProjectFolderByID(model.Id)
			: project.PageManager.GetPageByID(model.Id);
		return CanAddSubPages(page);
	}

	/// <summary>
	/// Checks whether the current user is allowed to add sub pages to the project folder with the given identifier.
	/// Used before creating a brand new project folder from Struktur-Menü.
	/// </summary>
	public static bool CanAddSubPagesToProjectFolder(int projectFolderId)
	{
		// Zero and negative identifiers never name a project folder, so they are rejected before
		// touching the project.
		if (projectFolderId <= 0)
			return false;

		WebProject project = AppHost.MainHost.Instance.Project;
		if (!project.IsLoaded)
			return false;

		WebProjectFolder? projectFolder = project.PageManager.GetProjectFolderByID(projectFolderId);
		return CanAddSubPages(projectFolder);
	}

	/// <summary>
	/// Both public overloads end here; a page or folder that could not be found counts as not
	/// permitted.
	/// </summary>
	private static bool CanAddSubPages(WebPage? page)
	{
		return page != null &&
			   AppHost.MainHost.Instance.Project.AccessControlCentral.Can(PageAccessOperation.AddSubPages, page);
	}
}

/// <summary>
/// Represents the arguments for the PageTreePropertiesClicked event, containing information about the clicked page
/// and its associated node in the tree view.
/// </summary>
public sealed class PageTreePropertiesClickedEventArgs(WebPageCompactViewModel page, ITreeViewNodeInfo nodeInfo) : EventArgs
{
	/// <summary>
	/// Gets the compactified view model of the currently selected page within the tree view.
	/// </summary>
	public WebPageCompactViewModel Page { get; } = page;

	/// <summary>
	/// Gets information about the tree view node that was clicked to trigger the event.
	/// </summary>
	public ITreeViewNodeInfo NodeInfo { get; } = nodeInfo;
}

/// <summary>
/// Carries the tree selection to listeners when the selected page or project folder changes.
/// </summary>
public sealed class PageTreeSelectedPageChangedEventArgs(PageTreeSelectionInformation selectionInfo) : EventArgs
{
	public PageTreeSelectionInformation SelectionInfo { get; } = selectionInfo;
}

/// <summary>
/// Represents information about the current selection state in a page tree structure.
/// </summary>
public sealed class PageTreeSelectionInformation
{
	/// <summary>
	/// The selection mode is fixed at construction: None for no page, otherwise ProjectFolder or
	/// Page depending on the view model.
	/// </summary>
	public PageTreeSelectionInformation(WebPageCompactViewModel? page, ITreeViewNodeInfo? node, PageTree pageTreeView)
	{
		SelectionMode = page == null ? TreeSelectionMode.None : (page.IsProjectFolder ? TreeSelectionMode.ProjectFolder : TreeSelectionMode.Page);
		_page = page;
		_node = node;
		_pagePageTree = pageTreeView;
	}
	/// <summary>
	/// Filled lazily by ProjectFolder on first access and reused afterwards.
	/// </summary>
	private WebProjectFolder? _projectFolder;
	private readonly ITreeViewNodeInfo? _node;
    private readonly PageTree? _pagePageTree;
    private readonly WebPageCompactViewModel? _page;

	public TreeSelectionMode SelectionMode { get; }

	/// <summary>
	/// Gets the number of sibling nodes for the current node,
	/// including the current node itself if it has a parent.
	/// </summary>
	/// <remarks>If the current node is a root node (<c>Parent</c> is <c>null</c>), the method returns the total
	/// number of root nodes. For nodes with a parent, the count reflects all child nodes of the parent,
	/// including the current node.</remarks>
	public int NodeSiblingCount
	{
        get
        {
            if (_node == null)
                return 0;

            // Dieser Knoten ist ein Root Node
            if (_node.Parent == null)
            {
                // Root nodes have no parent to count children from, so the tree's own root count
                // is used; without a tree the count is 0.
                int result = _pagePageTree?.RootNodeCount() ?? 0;
                return result;
            }

            var children = _node.Parent.Children;
            // A parent whose child list is null yields 0 siblings.
            return children?.Count() ?? 0;
        }
    }

	/// <summary>
	/// The selected ProjectFolder If the selected row is a page or if the selection is null, no
	/// ProjectFolder can be returned.
	/// </summary>
	/// <exception cref="ZpMainException"></exception>
	public WebProjectFolder? ProjectFolder
	{
		get
		{
			// Any selection other than a project folder yields null, so a selected page never
			// resolves here.
			if (SelectionMode != TreeSelectionMode.ProjectFolder)
				return null;

			if (_projectFolder == null)
			{
				// Id 0 is treated as no folder and is not cached, so a later call looks it up
				// again.
				if (_page?.Id == 0)
					return null;

				_projectFolder = AppHost.MainHost.Instance.Project.PageManager.GetProjectFolderByID(_page?.Id ?? 0);
			}
			else
			{
				// The cached folder must still match the selected id; a mismatch throws rather
				// than returning a stale folder.
				if (_page?.Id != _projectFolder.ID)
					throw new ZpMainException($"The projectFolderID ({_page?.Id}) must be the same as the projectFolder.ID ({_projectFolder.ID}) when both are specified.");
			}

			return _projectFolder;
		}
	}

	/// <summary>
	/// The selected page. If the selected row is a ProjectFolder or if the selection is null, no
	/// Page can be returned.
	/// </summary>
	public WebPage? Page => AppHost.MainHost.Instance.Project.PageManager.GetPageByID(_page?.Id ?? 0);
}
