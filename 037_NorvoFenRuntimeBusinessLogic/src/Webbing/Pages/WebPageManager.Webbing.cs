using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>
    /// The HTML file of <paramref name="page"/> in the output of the flavour of
    /// <paramref name="storeInformation"/> (as the build writes it); null for a page the build does
    /// not write (inactive, a project folder).
    /// </summary>
    public FileInfo? GetAbsolutePageOutputFilePath(WebPage page, Layout? layout, StoreInformation storeInformation)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));
        var relative = new SiteOutputMap(WebProject).GetRelativeOutputFilePath(page);
        if (relative == null) return null;

        var baseFolder = new NormalRenderingInputOutputContexts(WebProject).GetOutputBaseFolder(storeInformation);
        return new FileInfo(Path.Combine(baseFolder.FullName, relative.Replace('/', Path.DirectorySeparatorChar)));
    }

    /// <summary>
    /// The IDs of all pages (no project folders); with <see cref="PageDirtyMode.OnlyDirty"/> /
    /// <see cref="PageDirtyMode.OnlyClean"/> only those whose output of the flavour is to be built / built.
    /// </summary>
    public List<int> GetAllPageIDs(PageActiveMode activeMode, PageDirtyMode dirtyMode, StoreInformation storeInformation) =>
        GetAllPagesDeep(activeMode, dirtyMode, storeInformation).Select(page => page.ID).ToList();

    /// <summary>All pages (no project folders) of all project folders, filtered as <see cref="GetAllPageIDs"/>.</summary>
    public WebPageCollection GetAllPagesDeep(PageActiveMode activeMode, PageDirtyMode dirtyMode, StoreInformation storeInformation)
    {
        var result = new WebPageCollection();
        foreach (var folder in GetAllProjectFolders())
        {
            result.AddRange(GetAllProjectFolderPagesDeep(folder.ID, activeMode, dirtyMode, storeInformation));
        }

        return result;
    }

    /// <summary>The first page directly below <paramref name="projectFolder"/> (in menu order); null when it has none.</summary>
    public WebPage? GetFirstGlobalPage(WebProjectFolder projectFolder, PageActiveMode activeMode, PageVisibleMode visibleMode) =>
        projectFolder == null ? null : GetPageChildPages(projectFolder, activeMode, visibleMode).FirstOrDefault();

    /// <summary>The number of pages (no project folders) that the criteria take.</summary>
    public int GetPageCount(WebPageRetrieveCriteria criteria, PageActiveMode activeMode, PageVisibleMode visibleMode) =>
        GetAllProjectFolders()
            .Where(folder => criteria == null || criteria.ProjectFolderID <= 0 || folder.ID == criteria.ProjectFolderID)
            .Sum(folder => GetAllPagesDeep(folder, activeMode, visibleMode).Count);

    /// <summary>
    /// The names of the article styles that an article in the area <paramref name="areaName"/> of
    /// <paramref name="page"/> may have: those the layout's area allows (all when it names none)
    /// that allow the area themselves ("*" in the layout allows all); deprecated ones only with <paramref name="includeDeprecated"/>.
    /// </summary>
    public IEnumerable<string> GetValidArticleStyleNames(WebPage page, string? areaName, bool includeDeprecated = false)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));
        var area = PageTemplateFileManager.GetPageTemplateInfo(page)?.AreaInfos
            .FirstOrDefault(a => string.Equals(a.Name, areaName, StringComparison.OrdinalIgnoreCase));
        var allowedByArea = area?.ValidArticleStyles is { Length: > 0 } names && !names.Contains(@"*")
            ? new HashSet<string>(names, StringComparer.OrdinalIgnoreCase)
            : null;

        return WebProject.StyleManager.GetAllArticleStyles()
            .Where(style => includeDeprecated || !style.IsDeprecated)
            .Where(style => allowedByArea == null || allowedByArea.Contains(style.Name))
            .Where(style => style.AllowedAreaNames.Length == 0 || string.IsNullOrEmpty(areaName) ||
                            style.AllowedAreaNames.Contains(areaName!, StringComparer.OrdinalIgnoreCase))
            .Select(style => style.Name)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
            .ToList();
    }
}
