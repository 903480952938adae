using NorvoFen.RuntimeBusinessLogic.Hierarchy;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// A page as an item of the page tree: its parent page (a project folder at the top) and its
/// sub-pages.
/// </summary>
public partial class WebPage : IHierarchy
{
    int IHierarchy.HierarchyItemID => ID;

    string IHierarchy.HierarchyItemTypeName => IsProjectFolder ? nameof(WebProjectFolder) : nameof(WebPage);

    IHierarchy? IHierarchy.ParentHierarchyItem => ParentPage;

    IHierarchy[] IHierarchy.ChildHierarchyItems => ChildPages.Cast<IHierarchy>().ToArray();

    string IHierarchy.ParentHierarchyIDs
    {
        get
        {
            var ids = new List<int>();
            var seen = new HashSet<int> { ID };
            for (var p = ParentPage; p != null && seen.Add(p.ID); p = p.ParentPage) ids.Insert(0, p.ID);
            return string.Join(@",", ids);
        }
    }

    int IHierarchy.ParentHierarchyItemID => ParentPageID;

    /// <summary>The page and the pages below it take the project folder of the pages above it.</summary>
    void IHierarchy.RecalculateParentHierarchyIDs()
    {
        var folder = topFolder();
        if (folder == null || IsProjectFolder) return;

        foreach (var page in new[] { this }.Concat(WebProject.PageManager.GetAllPagesDeep(this, PageActiveMode.All, PageVisibleMode.All)))
        {
            if (page.ProjectFolderID == folder.ID) continue;
            page.ProjectFolderID = folder.ID;
            page.Store(StoreInformation.All);
        }
    }

    void IHierarchy.SetAndStoreNewParent(IHierarchy? parent)
    {
        if (parent is not WebPage newParent) throw new ArgumentException("Eine Seite kann nur unter eine Seite oder einen Projektordner verschoben werden.", nameof(parent));

        // Storing takes the sub-pages into the new project folder and refuses a move below itself.
        ParentPage = newParent;
        Store(StoreInformation.All);
    }

    private WebPage? topFolder()
    {
        var seen = new HashSet<int>();
        WebPage? p = this;
        while (p != null && !p.IsProjectFolder && seen.Add(p.ID)) p = p.ParentPage;
        return p is { IsProjectFolder: true } ? p : null;
    }
}
