using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Restore;

public sealed class SnapshotRestoreResult
{
    /// <summary>The folder of the restored project, to be opened by the program.</summary>
    public ZspFileOrDirectoryInfo? RestoredProjectPath { get; set; }

    /// <summary>The website must be built again (it was upgraded, or the snapshot holds no output).</summary>
    public bool WantRebuild { get; set; }
}
