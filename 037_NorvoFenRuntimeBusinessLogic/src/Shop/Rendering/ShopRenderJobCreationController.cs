using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Rendering;

/// <summary>
/// The jobs of the shop's output: the website's pages that show shop widgets (articles of a style in one of the shop
/// zones, active or not), which the build renders like every page. <see cref="RenderFileOperationJobInfo.Store"/> keeps
/// each for the next build into its output.
/// </summary>
public sealed class ShopRenderJobCreationController
{
    private readonly ShopContext _context;

    public ShopRenderJobCreationController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>
    /// Per single flavour of <paramref name="storeInformation"/>, a render job for each built page that shows shop
    /// widgets: all of them with <paramref name="wantAll"/>, else those whose output is out of date.
    /// </summary>
    public List<RenderFileOperationJobInfo> GenerateJobs(IGlobalFolderEnvironment? globalFolderEnvironment, StoreInformation storeInformation, bool wantAll)
    {
        if (storeInformation == null) throw new ArgumentNullException(nameof(storeInformation));
        var project = _context.Project;
        var shopPageIDs = new HashSet<int>(project.StyleManager.GetAllArticleStyles()
            .Where(style => style != null && style.Zone is StyleZone.Shop or StyleZone.ShopAvailable or StyleZone.ShopData)
            .SelectMany(style => project.ArticleManager.GetArticlesByArticleStyleName(style.Name))
            .Select(article => article.PageID));
        if (shopPageIDs.Count == 0) return new List<RenderFileOperationJobInfo>();

        if (!wantAll)
        {
            return new RenderFileOperationManager(globalFolderEnvironment, project, storeInformation).GetAllDirtyJobsForGui()
                .Where(job => job.OperationType == RenderFileOperationType.RenderPage && shopPageIDs.Contains(job.OriginalID))
                .ToList();
        }

        var map = new SiteOutputMap(project);
        var jobs = new List<RenderFileOperationJobInfo>();
        foreach (var flavor in storeInformation.OutputFlavorArray)
        {
            var central = new MySimplyShopDummyRenderingCentral(_context, flavor);
            var stateFile = RenderState.GetFilePath(project, flavor.IsPreview());
            var outputFolder = central.GetOutputBaseFolder();
            foreach (var page in map.Pages.Where(page => shopPageIDs.Contains(page.ID)))
            {
                var relativePath = map.GetRelativeOutputFilePath(page)!;
                jobs.Add(new RenderFileOperationJobInfo(stateFile, central.StoreInformation, RenderFileOperationType.RenderPage,
                    page.ID, page.ProjectFolderID, relativePath, page.Name, null, page.ModifyDate ?? default) { AbsolutePath1 = Path.Combine(outputFolder.FullName, relativePath) });
            }
        }

        return jobs;
    }
}
