using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

public sealed partial class RenderFileOperationManager
{
    /// <summary>Drops the pending jobs of the given kinds (<see cref="RenderFileOperationJobInfo.Delete"/>).</summary>
    public void ClearCache(params FileOperationOriginalType[] originalTypes)
    {
        foreach (var job in GetAllDirtyJobsForGui().Where(j => originalTypes.Contains(j.OriginalType)))
        {
            job.Delete();
        }
    }
}
