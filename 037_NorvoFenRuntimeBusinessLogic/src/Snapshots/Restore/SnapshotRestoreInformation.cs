using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Restore;

/// <summary>Which snapshot <see cref="SnapshotRestoreController.RestoreSnapshot"/> restores, under which name, and the host's helpers for it.</summary>
public sealed class SnapshotRestoreInformation
{
    public Cancelable? Cancelable { get; set; }

    /// <summary>The name of the restored website; null: the snapshot's.</summary>
    public string? NewProjectName { get; set; }

    /// <summary>The saved state (<see cref="Manage.SnapshotHelpers.GetSnapshotInFolder"/>).</summary>
    public FileInfo? SnapshotFilePath { get; set; }

    public ICachingEnvironment? CachingEnvironment { get; set; }

    public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; set; }

    public IBackupEnvironment? BackupEnvironment { get; set; }

    public LayoutAndVariantLocatorBase? LayoutAndVariantLocator { get; set; }

    public ILayoutDownloadProcessImplementer? LayoutDownloadProcessImplementer { get; set; }

    public IPhpCheckEnvironment? PhpCheckEnvironment { get; set; }

    public IWidgetDownloadProcessImplementer? WidgetDownloadProcessImplementer { get; set; }

    public UpgradeProject? UpgradeProject { get; set; }
}
