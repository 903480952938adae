using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

/// <summary>
/// The pending jobs of the next build, worked out as <see cref="RenderEngine"/> decides them from
/// the render state (content/render-state-*.json): a page whose digest changed, whose file is
/// missing or that was never built is to be rendered; a page that is gone leaves a file to remove.
/// <see cref="StoreInformation.All"/> gives the jobs of the output and of the preview.
/// </summary>
public sealed partial class RenderFileOperationManager : IDisposable
{
    private readonly WebProject _webProject;
    private readonly StoreInformation _storeInformation;

    public RenderFileOperationManager(WebProject webProject, StoreInformation storeInformation)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        _storeInformation = storeInformation ?? throw new ArgumentNullException(nameof(storeInformation));
    }

    /// <summary>Drops every pending job of the output and the preview (<see cref="RenderFileOperationJobInfo.Delete"/>): the job list is empty.</summary>
    public static void ClearCacheAll(WebProject webProject)
    {
        using var manager = new RenderFileOperationManager(webProject, StoreInformation.All);
        foreach (var job in manager.GetAllDirtyJobsForGui()) job.Delete();
    }

    public IEnumerable<RenderFileOperationJobInfo> GetAllDirtyJobsForGui()
    {
        var flavors = _storeInformation.OutputFlavor.AsArray();
        return flavors.SelectMany(getDirtyJobs).ToList();
    }

    private IEnumerable<RenderFileOperationJobInfo> getDirtyJobs(OutputFlavor flavor)
    {
        var storeInformation = new StoreInformation(flavor);
        var preview = flavor.IsPreview();
        var outputFolder = preview ? _webProject.SettingsOutput.GetPreviewBaseFolder() : _webProject.SettingsOutput.GetOutputBaseFolder();
        var stateFile = RenderState.GetFilePath(_webProject, preview);
        var state = RenderState.Load(stateFile);
        var all = !string.Equals(state.OutputFolder, outputFolder.FullName, StringComparison.OrdinalIgnoreCase);

        var layout = _webProject.GetLayout();
        var variant = layout == null ? null : _webProject.GetVariant();
        var map = new SiteOutputMap(_webProject);
        var renderer = new PageHtmlRenderer(_webProject, map, layout, variant, null);
        var siteDigest = RenderEngine.makeSiteDigest(_webProject, map, renderer, layout, variant);

        foreach (var page in map.Pages)
        {
            var relativePath = map.GetRelativeOutputFilePath(page)!;
            var digest = RenderEngine.makePageDigest(_webProject, page, relativePath, siteDigest);
            state.Pages.TryGetValue(page.ID, out var known);
            if (known == null || known.Digest != digest || known.RelativeFilePath != relativePath ||
                !known.JobDropped && (all || !File.Exists(Path.Combine(outputFolder.FullName, relativePath))))
            {
                yield return new RenderFileOperationJobInfo(stateFile, storeInformation, RenderFileOperationType.RenderPage,
                    page.ID, page.ProjectFolderID, relativePath, page.Name, digest, page.ModifyDate ?? default) { AbsolutePath1 = Path.Combine(outputFolder.FullName, relativePath) };
            }
        }

        foreach (var gone in state.Pages.Where(p => map.Pages.All(page => page.ID != p.Key) && p.Value.RelativeFilePath != null))
        {
            yield return new RenderFileOperationJobInfo(stateFile, storeInformation, RenderFileOperationType.DeleteFile,
                gone.Key, 0, gone.Value.RelativeFilePath!, gone.Value.RelativeFilePath, null, default) { AbsolutePath1 = Path.Combine(outputFolder.FullName, gone.Value.RelativeFilePath!) };
        }
    }

    public void Dispose()
    {
    }
}
