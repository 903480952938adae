using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

public sealed class RestoreBackupInformation
{
    /// <summary>The backup file (ZIP) to restore.</summary>
    public string? BackupZipFilePath { get; set; }

    /// <summary>The name of the restored website (its folder in the projects folder); null: the name in the backup.</summary>
    public string? NewWebName { get; set; }

    public Cancelable? Progress { get; set; }
}
