namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

public sealed class CoreBackupResult
{
    /// <summary>The written backup file.</summary>
    public string? ResultingFileOrFolderPath { get; set; }

    /// <summary>The backup was copied into a local cloud folder as well.</summary>
    public bool DidLocalCloudBackup { get; set; }
}
