using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// The page tree of a website project: reads the pages from [Page] (once, until a change clears
/// the cache), answers the tree's questions and makes new pages.
/// </summary>
public partial class WebPageManager
{
    private readonly object _lock = new();
    private Dictionary<int, WebPage>? _pages;

    public WebPageManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>A new, unstored page below <paramref name="parent"/> (a page or project folder).</summary>
    public static WebPage FactorNewPage(WebPage parent)
    {
        if (parent == null) throw new ArgumentNullException(nameof(parent));
        return new WebPage(parent.WebProject) { ParentPage = parent };
    }

    /// <summary>A new, unstored page directly in <paramref name="projectFolder"/>.</summary>
    public static WebPage FactorNewPage(WebProjectFolder projectFolder) => FactorNewPage((WebPage)projectFolder);

    /// <summary>A new, unstored project folder at the root of the tree.</summary>
    public WebProjectFolder FactorNewProjectFolder() => new(WebProject);

    public void ClearCache()
    {
        lock (_lock) _pages = null;
    }

    private Dictionary<int, WebPage> pages()
    {
        lock (_lock)
        {
            if (_pages != null) return _pages;
            var querier = WebProject.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
            var table = querier.ExecuteTable("SELECT * FROM [Page]", new DataCacheInformation(WebPage.PageTableName));
            var result = new Dictionary<int, WebPage>();
            foreach (DataRow row in table.Rows)
            {
                var isFolder = row["IsProjectFolder"] != DBNull.Value && Convert.ToBoolean(row["IsProjectFolder"]);
                WebPage page = isFolder ? new WebProjectFolder(WebProject) : new WebPage(WebProject);
                page.LoadFrom(row);
                result[page.ID] = page;
            }

            return _pages = result;
        }
    }

    private static IEnumerable<WebPage> filter(IEnumerable<WebPage> source, PageActiveMode activeMode, PageVisibleMode visibleMode) =>
        source.Where(p => (activeMode == PageActiveMode.All || p.IsActive) && (visibleMode == PageVisibleMode.All || p.IsVisible));

    private static IEnumerable<WebPage> ordered(IEnumerable<WebPage> source) =>
        source.OrderBy(p => p.OrderPosition).ThenBy(p => p.ID);

    /// <summary>The page or project folder with this ID; null when there is none (any more).</summary>
    public WebPage? GetPageByID(int pageID) =>
        pageID > 0 && pages().TryGetValue(pageID, out var page) ? page : null;

    public WebPage? GetPageByObjectIDLazy(string? objectID) =>
        string.IsNullOrWhiteSpace(objectID = Misc.WebHelper.GetPlainObjectID(objectID))
            ? null
            : pages().Values.FirstOrDefault(p => string.Equals(p.ObjectID, objectID, StringComparison.OrdinalIgnoreCase));

    public WebProjectFolder? GetProjectFolderByID(int projectFolderID) => GetPageByID(projectFolderID) as WebProjectFolder;

    public List<WebProjectFolder> GetAllProjectFolders(PageActiveMode activeMode = PageActiveMode.All, PageVisibleMode visibleMode = PageVisibleMode.All) =>
        ordered(filter(pages().Values.Where(p => p.IsProjectFolder), activeMode, visibleMode)).Cast<WebProjectFolder>().ToList();

    public WebProjectFolder? GetFirstProjectFolder(PageActiveMode activeMode = PageActiveMode.All, PageVisibleMode visibleMode = PageVisibleMode.All) =>
        GetAllProjectFolders(activeMode, visibleMode).FirstOrDefault();

    /// <summary>The first project folder of the tree.</summary>
    public WebProjectFolder? RootProjectFolder => GetFirstProjectFolder(PageActiveMode.All, PageVisibleMode.All);

    public int ProjectFolderCount() => pages().Values.Count(p => p.IsProjectFolder);

    /// <summary>The pages directly below <paramref name="parent"/>, in their order.</summary>
    public WebPageCollection GetPageChildPages(WebPage parent, PageActiveMode activeMode = PageActiveMode.All, PageVisibleMode visibleMode = PageVisibleMode.All)
    {
        if (parent == null) throw new ArgumentNullException(nameof(parent));
        if (parent.IsNew) return new WebPageCollection();
        return new WebPageCollection(ordered(filter(pages().Values.Where(p => !p.IsProjectFolder && p.ParentPageID == parent.ID), activeMode, visibleMode)));
    }

    /// <summary>
    /// The highest OrderPosition below <paramref name="parent"/> (the project folders for null),
    /// -1 when it has no children: a new last child gets this value plus one.
    /// </summary>
    public int GetMaxChildPosition(WebPage? parent = null)
    {
        var children = parent == null
            ? pages().Values.Where(p => p.IsProjectFolder)
            : pages().Values.Where(p => !p.IsProjectFolder && p.ParentPageID == parent.ID);
        return children.Select(p => p.OrderPosition).DefaultIfEmpty(-1).Max();
    }

    /// <summary>All pages and project folders, each folder followed by its tree (depth first).</summary>
    public WebPageCollection GetAllPagesFlat()
    {
        var result = new WebPageCollection();
        foreach (var folder in GetAllProjectFolders())
        {
            result.Add(folder);
            result.AddRange(GetAllPagesDeep(folder, PageActiveMode.All, PageVisibleMode.All));
        }

        return result;
    }

    /// <summary>All pages below <paramref name="parent"/> at any depth, depth first in their order.</summary>
    public WebPageCollection GetAllPagesDeep(WebPage parent, PageActiveMode activeMode, PageVisibleMode visibleMode)
    {
        var result = new WebPageCollection();
        var seen = new HashSet<int> { parent.ID };
        void walk(WebPage p)
        {
            foreach (var child in GetPageChildPages(p))
            {
                if (!seen.Add(child.ID)) continue;
                if (filter(new[] { child }, activeMode, visibleMode).Any()) result.Add(child);
                walk(child);
            }
        }

        walk(parent);
        return result;
    }

    /// <summary>Keeps an earlier address of a page in [PageUrlRewriteInfo], once per address.</summary>
    internal void AddUrlRewriteInfo(WebPage page, string oldUrlName)
    {
        var querier = WebProject.DataQuerier!;
        var cache = new DataCacheInformation("PageUrlRewriteInfo");
        var exists = Convert.ToInt32(querier.ExecuteValue(
            "SELECT COUNT(*) FROM [PageUrlRewriteInfo] WHERE [PageID] = @PageID AND [UrlName] = @UrlName",
            querier.CreateParameterCollection(querier.CreateParameter("@PageID", page.ID), querier.CreateParameter("@UrlName", oldUrlName)),
            cache)) > 0;
        if (exists) return;

        querier.ExecuteNonQuery(
            "INSERT INTO [PageUrlRewriteInfo] ([PageID], [UrlName], [CreateDate]) VALUES (@PageID, @UrlName, @CreateDate)",
            querier.CreateParameterCollection(
                querier.CreateParameter("@PageID", page.ID),
                querier.CreateParameter("@UrlName", oldUrlName),
                querier.CreateParameter("@CreateDate", DateTime.Now)),
            cache);
    }

    /// <summary>After a page moved to another project folder, its sub-pages follow it.</summary>
    internal void MoveDescendantsToProjectFolder(WebPage page)
    {
        var querier = WebProject.DataQuerier!;
        foreach (var descendant in GetAllPagesDeep(page, PageActiveMode.All, PageVisibleMode.All))
        {
            querier.ExecuteNonQuery("UPDATE [Page] SET [ProjectFolderID] = @ProjectFolderID WHERE [ID] = @ID",
                querier.CreateParameterCollection(querier.CreateParameter("@ProjectFolderID", page.ProjectFolderID), querier.CreateParameter("@ID", descendant.ID)),
                new DataCacheInformation(WebPage.PageTableName));
        }
    }
}
