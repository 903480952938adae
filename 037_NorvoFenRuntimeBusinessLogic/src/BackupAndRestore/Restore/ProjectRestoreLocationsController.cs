using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

/// <summary>
/// Lists the backups that can be restored: the backup files in the backups folder of the host and
/// in the further folders given, newest first.
/// </summary>
public sealed class ProjectRestoreLocationsController
{
    private readonly IBackupEnvironment _environment;
    private readonly IEnumerable<DirectoryInfo>? _additionalFolders;

    public ProjectRestoreLocationsController(IBackupEnvironment environment, IEnumerable<DirectoryInfo>? additionalFolders)
    {
        _environment = environment ?? throw new ArgumentNullException(nameof(environment));
        _additionalFolders = additionalFolders;
    }

    public BackupArchiveFileInfo[] GetAllFileInfos() =>
        new[] { _environment.FolderStorageManager.BackupFolder }
            .Concat(_additionalFolders ?? Enumerable.Empty<DirectoryInfo>())
            .Where(f => f is { Exists: true })
            .SelectMany(f => f.GetFiles(@"*" + ZipFileBackupTargetWriter.BackupFileExtension))
            .GroupBy(f => f.FullName, StringComparer.OrdinalIgnoreCase).Select(g => g.First())
            .OrderByDescending(f => f.LastWriteTime)
            .Select(f => new BackupArchiveFileInfo(f.FullName))
            .ToArray();
}
