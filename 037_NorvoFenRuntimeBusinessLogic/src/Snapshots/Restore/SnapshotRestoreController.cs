using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Restore;

/// <summary>
/// Restores a snapshot as a website of its own in the projects folder (the open project stays as it is),
/// the way a backup is restored (<see cref="ProjectRestoreBackupController"/>).
/// </summary>
public sealed class SnapshotRestoreController
{
    private readonly WebProject? _project;

    public SnapshotRestoreController(WebProject? project)
    {
        _project = project;
    }

    public SnapshotRestoreResult RestoreSnapshot(SnapshotRestoreInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var file = information.SnapshotFilePath;
        if (file == null || !file.Exists) throw new FileNotFoundException("Der Snapshot wurde nicht gefunden.", file?.FullName);

        var result = new ProjectRestoreBackupController(
                _project?.Context,
                information.GlobalFolderEnvironment,
                information.LayoutDownloadProcessImplementer,
                information.WidgetDownloadProcessImplementer,
                information.BackupEnvironment,
                information.CachingEnvironment,
                information.Cancelable,
                information.UpgradeProject)
            .RestoreBackup(_project, new RestoreBackupInformation
            {
                BackupZipFilePath = file.FullName,
                NewWebName = string.IsNullOrWhiteSpace(information.NewProjectName) ? null : information.NewProjectName!.Trim(),
                Progress = information.Cancelable,
            });

        return new SnapshotRestoreResult
        {
            RestoredProjectPath = new ZspFileOrDirectoryInfo(result.DestinationFolderPath),
            WantRebuild = result.WantRebuild,
        };
    }
}
