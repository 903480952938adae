using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Create;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Restore;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class SnapshotTests : IDisposable, IBackupEnvironment, IGlobalFolderEnvironment, IFolderStorageEnvironment
{
    private readonly ProjectFixture _fixture = new();

    public SnapshotTests()
    {
        FolderStorageManager = new FolderStorageManager(this);
    }

    public void Dispose() => _fixture.Dispose();

    public bool ReloadWebProjectOnFolderPathChange { get; set; }

    public FolderStorageManager FolderStorageManager { get; }

    public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_fixture.Root.FullName, "global", kind.ToString()));

    public string ExpandCommonUrlParameters(string url) => url;

    [Fact]
    public void ASnapshotIsListedAndRestoresTheStateItWasTakenIn()
    {
        using (var project = _fixture.Open())
        {
            Assert.False(new SnapshotManagementController(project).HasSnapshots());
            var folder = new SnapshotCreationController(project).CreateSnapshot(new SnapshotCreationInformation
            {
                Description = "Vor dem Umbau",
                GlobalFolderEnvironment = this,
                IgnoreScreenshotCreationErrors = true,
            });

            var page = WebPageManager.FactorNewPage(project.PageManager.RootProjectFolder!);
            page.Name = "Nach dem Snapshot";
            page.Store(StoreInformation.All);

            var snapshot = Assert.Single(new SnapshotManagementController(project).GetSnapshots());
            Assert.Equal("Vor dem Umbau", snapshot.Description);
            Assert.Equal(folder.FullName, snapshot.FolderPath!.FullName);

            var result = new SnapshotRestoreController(project).RestoreSnapshot(new SnapshotRestoreInformation
            {
                NewProjectName = "Alter Stand",
                SnapshotFilePath = SnapshotHelpers.GetSnapshotInFolder(snapshot.FolderPath),
                GlobalFolderEnvironment = this,
                BackupEnvironment = this,
            });

            using var restored = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly);
            restored.Load(result.RestoredProjectPath!);
            Assert.Equal("Alter Stand", restored.SettingsGeneral.WebName);
            Assert.DoesNotContain(restored.PageManager.GetAllPagesFlat(), p => p.Name == "Nach dem Snapshot");
            Assert.False(Directory.Exists(Path.Combine(restored.BaseFolderPath!.FullName, SnapshotHelpers.SnapshotsFolderName)));

            // A backup leaves the snapshots out.
            var zip = new CoreBackupController(project, this, null, null, new ZipFileBackupTargetWriter(this, project, null))
                .CreateBackup(new CoreBackupInformation { CopyWholeProjectRootTree = true, BackupDestinationFolderPath = new DirectoryInfo(Path.Combine(_fixture.Root.FullName, "backups")) })
                .ResultingFileOrFolderPath!;
            using var archive = System.IO.Compression.ZipFile.OpenRead(zip);
            Assert.DoesNotContain(archive.Entries, e => e.FullName.StartsWith(SnapshotHelpers.SnapshotsFolderName + "/"));
        }
    }
}
