using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

public partial class RenderFileOperationJobInfo
{
    /// <summary>A job that copies <paramref name="source"/> to <paramref name="relativeTarget"/> in <paramref name="outputFolder"/>.</summary>
    internal RenderFileOperationJobInfo(FileInfo stateFile, StoreInformation storeInformation, FileInfo source, string sourceRelativePath,
        DirectoryInfo outputFolder, string relativeTarget)
        : this(stateFile, storeInformation, RenderFileOperationType.CopyFile, 0, 0, sourceRelativePath, relativeTarget, null, source.LastWriteTime)
    {
        RelativePath2 = relativeTarget;
        AbsolutePath1 = source.FullName;
        AbsolutePath2 = Path.Combine(outputFolder.FullName, relativeTarget);
        // Stable over calls: the target's path, with the output kind above it; negative, apart from the pages' IDs.
        var hash = 2166136261u;
        foreach (var c in relativeTarget.ToLowerInvariant()) hash = (hash ^ c) * 16777619u;
        ID = -(((long)storeInformation.OutputFlavor << 32) | hash) - 1;
    }

    /// <summary>A page job: its file in the output; a copy job: the file copied.</summary>
    public string? AbsolutePath1 { get; internal init; }

    /// <summary>A copy job's target in the output; other jobs have none.</summary>
    public string? AbsolutePath2 { get; private init; }

    /// <summary>
    /// Keeps the job to do at the next build into its output, also when its file looks unchanged there:
    /// a copy job copies again, a page is built again (a gone page's file stays to be removed anyway).
    /// </summary>
    public void Store()
    {
        var state = RenderState.Load(_stateFile);
        switch (OperationType)
        {
            case RenderFileOperationType.CopyFile:
                state.PendingCopies.Add(RelativePath2!);
                break;
            case RenderFileOperationType.RenderPage:
                state.Pages.Remove(OriginalID);
                break;
            default:
                return;
        }

        state.Store(_stateFile);
    }
}
