namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

public sealed class RestoreBackupResult
{
    /// <summary>The folder of the restored project.</summary>
    public string DestinationFolderPath { get; set; } = string.Empty;

    /// <summary>The website must be built again (it was upgraded, or the backup holds no output).</summary>
    public bool WantRebuild { get; set; }

    public List<string> Warnings { get; } = new();
}
