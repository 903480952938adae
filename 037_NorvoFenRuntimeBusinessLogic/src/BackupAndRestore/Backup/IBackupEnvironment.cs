using NorvoFen.RuntimeBusinessLogic.FolderStorages;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

/// <summary>
/// What a program's host gives the backup and restore: the global folders (backups go to
/// <see cref="FolderStorages.FolderStorageManager.BackupFolder"/>) and whether the open project is
/// to be loaded again when its folder changes.
/// </summary>
public interface IBackupEnvironment
{
    bool ReloadWebProjectOnFolderPathChange { get; set; }

    FolderStorageManager FolderStorageManager { get; }
}
