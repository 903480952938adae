using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

public sealed class RestoreBackupInformation
{
    /// <summary>The backup file (ZIP) to restore.</summary>
    public string? BackupZipFilePath { get; set; }

    /// <summary>The name of the restored website (its folder in the projects folder); null: the name in the backup.</summary>
    public string? NewWebName { get; set; }

    public Cancelable? Progress { get; set; }

    /// <summary>Cancels the restore (when no cancelable is given) and the upgrade of the restored project.</summary>
    public CancellationToken CancellationToken { get; set; }
}
