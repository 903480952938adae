using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>What the editor's page tree, the build lists and the imports ask of the pages.</summary>
public partial class WebPageManager
{
    /// <summary>True for an active page inside its active period (no limit where ActiveBegin/ActiveEnd are not set).</summary>
    public static bool IsPageActive(IWebPage? page)
    {
        if (page == null || !page.IsActive) return false;
        var now = DateTime.Now;
        if (page.ActiveBegin > DateTime.MinValue && now < page.ActiveBegin) return false;
        return page.ActiveEnd <= DateTime.MinValue || now <= page.ActiveEnd;
    }

    /// <summary>The page with this object ID (plain or as "oid://page/…"); null when there is none.</summary>
    public WebPage? GetPageByObjectID(string? objectID) => GetPageByObjectIDLazy(objectID);

    /// <summary>True when a page other than <paramref name="exceptPageID"/> has this object ID.</summary>
    public bool IsPageObjectIDInUse(string? objectID, int exceptPageID) =>
        !string.IsNullOrWhiteSpace(objectID) &&
        GetAllPagesFlat().Any(p => p.ID != exceptPageID && string.Equals(p.ObjectID, objectID!.Trim(), StringComparison.OrdinalIgnoreCase));

    /// <summary>The pages with these IDs (in this order; IDs of pages that are gone are left out).</summary>
    public WebPageCollection GetPagesWithIDs(params int[] pageIDs)
    {
        var result = new WebPageCollection();
        foreach (var id in pageIDs ?? Array.Empty<int>())
        {
            var page = GetPageByID(id);
            if (page != null) result.Add(page);
        }

        return result;
    }

    /// <summary>The page and all pages below it, at any depth (the page's own ID first).</summary>
    public List<int> GetAllChildPageIDsDeep(int pageID, PageActiveMode activeMode, PageDirtyMode dirtyMode, StoreInformation storeInformation)
    {
        var result = new List<int>();
        var page = GetPageByID(pageID);
        if (page == null) return result;
        var stack = new Stack<WebPage>();
        stack.Push(page);
        var seen = new HashSet<int>();
        while (stack.Count > 0)
        {
            var current = stack.Pop();
            if (!seen.Add(current.ID)) continue;
            if (current.ID == pageID || (matchesActive(current, activeMode) && matchesDirty(current, dirtyMode, storeInformation)))
            {
                result.Add(current.ID);
            }

            foreach (var child in Enumerable.Reverse(GetPageChildPages(current))) stack.Push(child);
        }

        return result;
    }

    private static bool matchesActive(WebPage page, PageActiveMode activeMode) => activeMode != PageActiveMode.Active || page.IsActive;

    private static bool matchesDirty(WebPage page, PageDirtyMode dirtyMode, StoreInformation storeInformation)
    {
        var dirty = (storeInformation.OutputFlavor.IsPreview() ? page.PreviewBuildState : page.OutputBuildState) != PageBuildState.Built;
        return !(dirtyMode == PageDirtyMode.OnlyDirty && !dirty || dirtyMode == PageDirtyMode.OnlyClean && dirty);
    }

    /// <summary>The IDs of the pages (not project folders) that are switched off.</summary>
    public List<int> GetAllInactivePageIDs() =>
        GetAllPagesFlat().Where(p => !p.IsProjectFolder && !p.IsActive).Select(p => p.ID).ToList();

    public List<int> GetAllProjectFolderIDs(PageActiveMode activeMode, PageVisibleMode visibleMode) =>
        GetAllProjectFolders(activeMode, visibleMode).Select(f => f.ID).ToList();

    /// <summary>The pages from the topmost page below the project folder down to the page itself (empty for a page that is gone).</summary>
    public IList<WebPage> GetPathToRootPagesIgnoreProjectFolders(int pageID)
    {
        var result = new List<WebPage>();
        var seen = new HashSet<int>();
        for (var page = GetPageByID(pageID); page != null && !page.IsProjectFolder && seen.Add(page.ID); page = page.ParentPage)
        {
            result.Insert(0, page);
        }

        return result;
    }

    /// <summary>The folder names that the pages use (each once, sorted).</summary>
    public List<string> GetDistinctEnteredFolderNames() =>
        GetAllPagesFlat().Select(p => p.FolderName?.Trim().Trim('/'))
            .Where(n => !string.IsNullOrEmpty(n)).Select(n => n!)
            .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();

    /// <summary>The page whose output file is this path relative to the output folder ("a/b.html", case-insensitive); null when none is.</summary>
    public WebPage? GetPageByUrl(string? relativeFilePath)
    {
        var wanted = relativeFilePath?.Replace('\\', '/').Trim().Trim('/');
        if (string.IsNullOrEmpty(wanted)) return null;
        var map = new Rendering.Engine.SiteOutputMap(WebProject);
        return map.Pages.FirstOrDefault(p => string.Equals(map.GetRelativeOutputFilePath(p), wanted, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The name of the page's output file, without its folder; empty for a page that is not built.</summary>
    public static string GetUndecoratedPageOutputFileName(WebPage? page, Layout? layout, bool withExtension = true)
    {
        var path = page == null ? null : page.WebProject.PageManager.GetRelativePageOutputFilePath(page, layout, StoreInformation.All)?.FullName;
        if (string.IsNullOrEmpty(path)) return string.Empty;
        var name = path!.Substring(path.LastIndexOf('/') + 1);
        return withExtension ? name : Path.GetFileNameWithoutExtension(name);
    }

    /// <summary>The folder in the output, as an address below the website's root ("/root/folder/"), of a page with this folder name.</summary>
    public string GetVirtualPageFolderPath(WebPage? projectFolder, string? rootFolderName, string? folderName)
    {
        var parts = new[] { rootFolderName, folderName }
            .Select(p => p?.Replace('\\', '/').Trim().Trim('/'))
            .Where(p => !string.IsNullOrEmpty(p));
        var path = string.Join("/", parts);
        return path.Length == 0 ? "/" : "/" + path + "/";
    }

    /// <summary>
    /// Gives a new (pasted, moved) page the permissions of its parent page that the parent keeps for itself
    /// (the handed-down ones hold anyway); with <paramref name="grantUserGroups"/> a user limited by page
    /// permissions also gets the right to edit the page through the groups that let him add it.
    /// </summary>
    public void PushSubPagePermissionDown(WebPage page, WebUser? user, bool grantUserGroups, StoreInformation storeInformation)
    {
        if (page == null || page.IsProjectFolder || page.ID <= 0) return;
        var parent = page.ParentPage;
        if (parent == null) return;

        var own = page.Permissions.ToDictionary(p => p.UserGroupID);
        foreach (var inherited in parent.Permissions.Where(p => !p.Entail && !p.IsEmpty))
        {
            if (own.ContainsKey(inherited.UserGroupID)) continue;
            own[inherited.UserGroupID] = storePermission(page, inherited.UserGroupID, inherited.Permissions, false, storeInformation);
        }

        if (!grantUserGroups || user == null || user.HasRole(UserRole.Administrator) || user.HasRole(UserRole.WebMaster)) return;
        const UserPagePermission editing = UserPagePermission.ReadPage | UserPagePermission.CanEditPage |
                                           UserPagePermission.CanEditArticles | UserPagePermission.CanAddSubPages;
        var adding = parent.CumulatedEffectivePermissions.Where(p => (p.Permissions & UserPagePermission.CanAddSubPages) != 0)
            .Select(p => p.UserGroupID).ToHashSet();
        foreach (var group in user.Groups.Where(g => adding.Contains(g.ID)))
        {
            if (own.TryGetValue(group.ID, out var existing))
            {
                if ((existing.Permissions & editing) == editing) continue;
                existing.Permissions |= editing;
                existing.Store(storeInformation);
            }
            else
            {
                own[group.ID] = storePermission(page, group.ID, editing, false, storeInformation);
            }
        }
    }

    private static WebPagePermission storePermission(WebPage page, int userGroupID, UserPagePermission permissions, bool entail, StoreInformation storeInformation)
    {
        var permission = new WebPagePermission(page) { UserGroupID = userGroupID, Permissions = permissions, Entail = entail };
        permission.Store(storeInformation);
        return permission;
    }
}
