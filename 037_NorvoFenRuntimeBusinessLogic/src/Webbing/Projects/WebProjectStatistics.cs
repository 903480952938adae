using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// Figures of a loaded project: its pages (project folders not counted), images and files, the last change of a
/// page and the last publish (the time the publish record was last written).
/// </summary>
public sealed class WebProjectStatistics
{
    /// <param name="webProject">A loaded project.</param>
    /// <param name="useCachedPages">False reads the pages anew (another program may have changed them); true takes the page manager's rows.</param>
    public WebProjectStatistics(WebProject webProject, bool useCachedPages)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));
        if (!useCachedPages) webProject.PageManager.ClearCache();
        var pages = webProject.PageManager.GetAllPagesFlat().Where(p => !p.IsProjectFolder).ToList();
        TotalPagesCount = pages.Count;
        ActivePagesCount = pages.Count(WebPageManager.IsPageActive);
        InactivePagesCount = TotalPagesCount - ActivePagesCount;
        LastModifiedDate = pages.Select(p => p.ModifyDate ?? DateTime.MinValue).DefaultIfEmpty(DateTime.MinValue).Max();
        ImageAssetsCount = webProject.AssetManager.GetAllImageAssets().Count;
        FileAssetsCount = webProject.AssetManager.GetAllFileAssets().Count;
        LastPublishedDate = webProject.PublishDate;
        using var publishState = new PublishFileOperationManager(webProject, StoreInformation.All);
        PublishCount = publishState.PublishCount;
    }

    public int TotalPagesCount { get; }

    public int ActivePagesCount { get; }

    public int InactivePagesCount { get; }

    /// <summary>How often the website was published (0: never).</summary>
    public int PublishCount { get; }

    public int ImageAssetsCount { get; }

    public int FileAssetsCount { get; }

    /// <summary>DateTime.MinValue when no page was changed yet.</summary>
    public DateTime LastModifiedDate { get; }

    /// <summary>DateTime.MinValue when the website was never published.</summary>
    public DateTime LastPublishedDate { get; }
}

/// <summary>The figures of one project folder's pages.</summary>
public sealed class WebProjectFolderStatistics
{
    public WebProjectFolderStatistics(WebProjectFolder projectFolder)
    {
        if (projectFolder == null) throw new ArgumentNullException(nameof(projectFolder));
        var pages = projectFolder.WebProject.PageManager.GetAllPagesDeep(projectFolder, PageActiveMode.All, PageVisibleMode.All);
        TotalPagesCount = pages.Count;
        ActivePagesCount = pages.Count(WebPageManager.IsPageActive);
        InactivePagesCount = TotalPagesCount - ActivePagesCount;
        LastModifiedDate = pages.Select(p => p.ModifyDate ?? DateTime.MinValue).DefaultIfEmpty(DateTime.MinValue).Max();
        LastPublishedDate = projectFolder.WebProject.PublishDate;
    }

    public int TotalPagesCount { get; }

    public int ActivePagesCount { get; }

    public int InactivePagesCount { get; }

    public DateTime LastModifiedDate { get; }

    public DateTime LastPublishedDate { get; }
}
