namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;

/// <summary>
/// A cloud storage service whose synchronised folder lies on this computer (Dropbox, OneDrive, ...):
/// a backup written there goes to the cloud with it.
/// </summary>
public sealed class CloudLocation
{
    /// <summary>The name the settings keep (the same on every computer).</summary>
    public string UniqueName { get; init; } = string.Empty;

    /// <summary>The name shown to the user.</summary>
    public string Name { get; init; } = string.Empty;

    /// <summary>The service's folders found on this computer; empty when it is not there.</summary>
    public DirectoryInfo[] BaseFolderPaths { get; init; } = Array.Empty<DirectoryInfo>();

    /// <summary>Where backups go in the first folder of the service ("NorvoFen/Backups"); null without one.</summary>
    public DirectoryInfo? BackupFolderPath =>
        BaseFolderPaths.Length == 0
            ? null
            : new DirectoryInfo(Path.Combine(BaseFolderPaths[0].FullName, FolderStorages.FolderStorageManager.BaseFolderName, @"Backups"));
}
