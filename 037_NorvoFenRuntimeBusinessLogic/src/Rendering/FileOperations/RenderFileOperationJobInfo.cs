using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

/// <summary>
/// One pending job of the next build into one output (<see cref="StoreInformation"/>), as
/// <see cref="RenderFileOperationManager"/> works it out from the render state: a page to render
/// or a file of a gone page to remove. <see cref="Delete"/> drops the job: the render state takes
/// the page as built until it changes (or forgets the gone page without removing its file).
/// </summary>
public partial class RenderFileOperationJobInfo
{
    private readonly FileInfo _stateFile;
    private readonly string? _digest;

    internal RenderFileOperationJobInfo(FileInfo stateFile, StoreInformation storeInformation, RenderFileOperationType operationType,
        int pageID, int projectFolderID, string relativePath, string? userReadableName, string? digest, DateTime date)
    {
        _stateFile = stateFile;
        _digest = digest;
        StoreInformation = storeInformation;
        OperationType = operationType;
        OriginalID = pageID;
        ProjectFolderID = projectFolderID;
        RelativePath1 = relativePath;
        UserReadableName = userReadableName;
        Date = date;
        // Stable over calls: the page ID, with the output kind above it.
        ID = ((long)storeInformation.OutputFlavor << 32) | (uint)pageID;
    }

    public long ID { get; private set; }

    public RenderFileOperationType OperationType { get; }

    /// <summary>The file in the output, relative to its folder ("/" separators).</summary>
    public string? RelativePath1 { get; }

    /// <summary>A copy job's target; render jobs have none.</summary>
    public string? RelativePath2 { get; private init; }

    public StoreInformation? StoreInformation { get; }

    /// <summary>The page's last change; default when not known.</summary>
    public DateTime Date { get; }

    public FileOperationOriginalType OriginalType => OperationType == RenderFileOperationType.CopyFile ? FileOperationOriginalType.Template : FileOperationOriginalType.Page;

    public int OriginalID { get; }

    public string? OriginalSubType => null;

    public int ProjectFolderID { get; }

    public string? UserReadableName { get; }

    public bool IsPublishingAsset => false;

    public bool IsShopJob => false;

    public bool IsServerBackendJob => false;

    public bool IsWebFontJob => false;

    public bool IsBasedOnBundle => false;

    public bool IsSqliteShopDB => false;

    public void Delete()
    {
        var state = RenderState.Load(_stateFile);
        if (OperationType == RenderFileOperationType.DeleteFile)
        {
            state.Pages.Remove(OriginalID);
        }
        else
        {
            state.Pages[OriginalID] = new RenderStatePage { RelativeFilePath = RelativePath1, Digest = _digest, JobDropped = true };
        }

        state.Store(_stateFile);
    }
}
