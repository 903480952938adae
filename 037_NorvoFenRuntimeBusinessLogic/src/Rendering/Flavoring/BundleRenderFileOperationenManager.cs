using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

/// <summary>
/// The layout's bundles (layout.json "assets") in the output(s) of a store: e.g. after layout values changed, all of
/// them are made again at the next build of each output.
/// </summary>
public sealed class BundleRenderFileOperationenManager
{
    private readonly FolderScopeSearchContext _context;
    private readonly StoreInformation _storeInformation;

    public BundleRenderFileOperationenManager(FolderScopeSearchContext context, StoreInformation storeInformation)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
        _storeInformation = storeInformation ?? throw new ArgumentNullException(nameof(storeInformation));
    }

    /// <summary>
    /// Keeps the copy job of every file the layout's "assets" name (wildcards expanded) to do at the next build
    /// (<see cref="RenderFileOperationJobInfo.Store"/>); the number of jobs kept. Without a project or layout: none.
    /// </summary>
    public int ForceRegenerateAllBundles()
    {
        var project = _context.Project;
        var layout = project?.GetLayout();
        if (project == null || layout == null) return 0;

        var bundleFiles = new HashSet<string>(
            BundleSourceInfo.FromJsonAssets(layout.Configuration.Assets.Select(a => a.Name), layout.BaseFolderPath.FullName)
                .SelectMany(b => b.GetExpandedSourceFilePaths()).Select(f => f.FullName),
            StringComparer.OrdinalIgnoreCase);

        var jobs = new RenderFileOperationManager(_context.GlobalFolderEnvironment, project, _storeInformation).GenerateTodoJobCopyAll()
            .Where(j => bundleFiles.Contains(j.AbsolutePath1!)).ToList();
        foreach (var job in jobs) job.Store();
        return jobs.Count;
    }
}
