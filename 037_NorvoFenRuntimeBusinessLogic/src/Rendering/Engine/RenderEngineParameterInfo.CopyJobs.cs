using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

public partial class RenderEngineParameterInfo
{
    /// <summary>
    /// The copy jobs the next build does in the output(s) of <paramref name="storeInformation"/>: the layout's
    /// files kept to copy (<see cref="RenderFileOperationJobInfo.Store"/>) and those missing or older there.
    /// </summary>
    public IEnumerable<RenderFileOperationJobInfo> GetPredefinedDirtyCopyJobs(IGlobalFolderEnvironment? globalFolderEnvironment, StoreInformation? storeInformation)
    {
        var jobs = new RenderFileOperationManager(globalFolderEnvironment, WebProject, storeInformation ?? StoreInformation).GenerateTodoJobCopyAll();
        var pending = new[] { false, true }.ToDictionary(p => p, p => RenderState.Load(RenderState.GetFilePath(WebProject, p)).PendingCopies);
        return jobs.Where(job =>
        {
            var source = new FileInfo(job.AbsolutePath1!);
            var target = new FileInfo(job.AbsolutePath2!);
            return pending[job.StoreInformation!.OutputFlavor.IsPreview()].Contains(job.RelativePath2!) ||
                   !target.Exists || target.Length != source.Length || target.LastWriteTimeUtc < source.LastWriteTimeUtc;
        });
    }

    /// <summary>
    /// The jobs for the images and files <paramref name="page"/> refers to. The renderer copies these with the page
    /// itself (<see cref="PageHtmlRenderer"/>), so they have no copy jobs of their own: the list is empty.
    /// </summary>
    public IEnumerable<RenderFileOperationJobInfo> GetReferredAssetJobs(IGlobalFolderEnvironment? globalFolderEnvironment, WebPage? page, StoreInformation? storeInformation)
    {
        return Enumerable.Empty<RenderFileOperationJobInfo>();
    }
}
