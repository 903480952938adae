using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

public sealed partial class RenderEngine
{
    /// <summary>
    /// After a build into the output (not the preview): the files it wrote (the pages built, the files
    /// copied), as the jobs that publish them, so that a build-and-publish sends just those.
    /// </summary>
    public event EventHandler<PublishJobsAddedEventArgs>? PublishJobsAdded;

    private void raisePublishJobsAdded(WebProject project, RenderEngineResult result)
    {
        var handler = PublishJobsAdded;
        if (handler == null || result.OutputFolder == null) return;

        var map = new SiteOutputMap(project);
        var files = map.Pages.Where(p => result.BuiltPageIDs.Contains(p.ID))
            .Select(p => map.GetRelativeOutputFilePath(p)!)
            .Concat(result.CopiedFiles);

        using var manager = new PublishFileOperationManager(project, new Flavoring.StoreInformation(Flavoring.OutputFlavor.Production));
        var jobs = manager.GetJobs(result.OutputFolder, files);
        if (jobs.Count > 0) handler(this, new PublishJobsAddedEventArgs(jobs));
    }
}
