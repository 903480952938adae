namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>The project folders (active or not) in their order, as the page tree shows them.</summary>
    public List<WebProjectFolderCompact> GetAllVisualPageInfoProjectFolders() =>
        GetAllProjectFolders().Select(f => new WebProjectFolderCompact(f)).ToList();

    /// <summary>The pages directly below the page or project folder with this ID, in their order; none when there is no such page.</summary>
    public List<VisualPageInfo> GetVisualPageInfosByParentID(int parentID)
    {
        var parent = GetPageByID(parentID);
        return parent == null ? new List<VisualPageInfo>() : GetPageChildPages(parent).Select(p => new VisualPageInfo(p)).ToList();
    }

    /// <summary>The page with this ID; null when there is none.</summary>
    public IWebPage? GetVisualPageInfoByID(int pageID) => GetPageByID(pageID);

    /// <summary>The tree of the project folder the page tree shows alone; all pages for null (several folders).</summary>
    public WebPageCollection GetAllPagesFlat(int? rootPageID) => GetAllPagesFlat(rootPageID ?? 0);
}
