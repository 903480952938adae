using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>What the editor's page tree asks of a page.</summary>
public partial class WebPage
{
    public int ParentID => ParentPageID;

    public bool IsPage => !IsProjectFolder;

    /// <summary>The page's reference as values keep it ("oid://page/&lt;ObjectID&gt;"); null before it has an object ID.</summary>
    public string? ObjectIDUri => string.IsNullOrWhiteSpace(ObjectID) ? null : WebHelper.BuildObjectIDString(this);

    /// <summary>
    /// The folder of the output that the page's project folder writes into: every project folder writes into the
    /// root of the output (<see cref="SiteOutputMap"/>), the page's own <see cref="FolderName"/> lies below it.
    /// </summary>
    public string RootFolderName => string.Empty;

    public bool HasChildren() => ChildPages.Count > 0;

    /// <summary>True for a page directly below its project folder.</summary>
    public bool IsRootPage() => !IsProjectFolder && ParentPage is { IsProjectFolder: true };

    /// <summary>True for the page that its project folder copies for new pages (ProjectFolderTemplatePageID).</summary>
    public bool IsTemplatePage() => !IsProjectFolder && ID > 0 && ProjectFolder?.ProjectFolderTemplatePageID == ID;

    /// <summary>True when the page is written as a PHP file (its file type, or the name of its output file).</summary>
    public bool WantPhp() =>
        string.Equals(FileType?.Trim().TrimStart('.'), @"php", StringComparison.OrdinalIgnoreCase)
        || (WebProject.PageManager.GetRelativePageOutputFilePath(this, null, Rendering.Flavoring.StoreInformation.All)?.FullName
            .EndsWith(@".php", StringComparison.OrdinalIgnoreCase) ?? false);

    /// <summary>The page's containers in the area, in their order.</summary>
    public WebContainerCollection GetContainers(string? areaName) => WebProject.ContainerManager.GetContainersForPageAndArea(this, areaName);

    /// <summary>All containers of the page.</summary>
    public WebContainerCollection GetContainers() => WebProject.ContainerManager.GetContainersForPage(this);

    /// <summary>The page manager of the page's project; setting another project's manager makes the page belong to that project (a copy stored there).</summary>
    public WebPageManager PageManager
    {
        get => WebProject.PageManager;
        set => ChangeWebProject((value ?? throw new ArgumentNullException(nameof(value))).WebProject);
    }

    /// <summary>True when the page leads to an address (TargetUrl) instead of its own content.</summary>
    public bool HasUrl => !string.IsNullOrWhiteSpace(TargetUrl);

    /// <summary>Puts the pages below the page's project folder into that folder (see <see cref="WebProjectFolder.RecalculateFolders"/>).</summary>
    public void RecalculateFolders(bool storeUnsavedFolders, bool forceFolderRecalculation, Rendering.Flavoring.StoreInformation storeInformation) =>
        (this as WebProjectFolder ?? ProjectFolder)?.RecalculateFolders(storeUnsavedFolders, forceFolderRecalculation, storeInformation);

    /// <summary>Deletes the page's columns without articles, then rows without columns, then containers without rows.</summary>
    public void DeleteEmptyContainersAndParagraphsAndColumns()
    {
        var si = Rendering.Flavoring.StoreInformation.All;
        foreach (var container in GetContainers())
        {
            foreach (var paragraph in container.Paragraphs)
            {
                foreach (var column in paragraph.Columns)
                {
                    if (column.GetArticles().Count == 0) column.Delete(si);
                }

                if (paragraph.Columns.Count == 0) paragraph.Delete(si);
            }

            if (container.Paragraphs.Count == 0) container.Delete(si);
        }
    }
}
