using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class BackupTests : IDisposable, IBackupEnvironment, IGlobalFolderEnvironment, IFolderStorageEnvironment
{
    private readonly ProjectFixture _fixture = new();

    public BackupTests()
    {
        FolderStorageManager = new FolderStorageManager(this);
    }

    public void Dispose() => _fixture.Dispose();

    public bool ReloadWebProjectOnFolderPathChange { get; set; }

    public FolderStorageManager FolderStorageManager { get; }

    public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_fixture.Root.FullName, "global", kind.ToString()));

    public string ExpandCommonUrlParameters(string url) => url;

    private string backup(WebProject project, CoreBackupInformation information) =>
        new CoreBackupController(project, this, null, null, new ZipFileBackupTargetWriter(this, project, null))
            .CreateBackupAsync(information).GetAwaiter().GetResult().ResultingFileOrFolderPath!;

    private ProjectRestoreBackupController restorer() => new(null, this, null, null, this, null, null, null);

    [Fact]
    public void AProjectIsBackedUpAndRestoredIntoAnotherFolderWithItsPagesAndAssets()
    {
        string zip;
        using (var project = _fixture.Open())
        {
            var page = WebPageManager.FactorNewPage(project.PageManager.RootProjectFolder!);
            page.Name = "Kontakt";
            page.Store(StoreInformation.All);

            var picture = new FileInfo(Path.Combine(_fixture.Root.FullName, "strand.png"));
            using (var bitmap = new Bitmap(40, 30)) bitmap.Save(picture.FullName, ImageFormat.Png);
            var pictures = project.AssetManager.GetRootAssetCategories(AssetType.Image).First();
            WebImageAssetImportController.SafeImport(StoreInformation.All, new WebImageAsset(project) { CategoryID = pictures.ID }, picture, picture.Name, null);

            zip = backup(project, new CoreBackupInformation { BackupDestinationFolderPath = new DirectoryInfo(Path.Combine(_fixture.Root.FullName, "backups")) });
        }

        using (var archive = ZipFile.OpenRead(zip))
        {
            Assert.Contains(archive.Entries, e => e.FullName == "content/content.sdf");
            Assert.DoesNotContain(archive.Entries, e => e.FullName.EndsWith("usage.lock"));
        }
        Assert.Single(new ProjectRestoreLocationsController(this, new[] { new DirectoryInfo(Path.GetDirectoryName(zip)!) }).GetAllFileInfos());

        var result = restorer().RestoreBackup(null, new RestoreBackupInformation { BackupZipFilePath = zip, NewWebName = "Wiederhergestellt" });

        Assert.Equal(Path.Combine(FolderStorageManager.ProjectsFolder.FullName, "Wiederhergestellt"), result.DestinationFolderPath);
        Assert.True(result.WantRebuild);
        using var restored = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly);
        restored.Load(new ZspFileOrDirectoryInfo(new DirectoryInfo(result.DestinationFolderPath)));
        Assert.Equal("Wiederhergestellt", restored.SettingsGeneral.WebName);
        Assert.Contains(restored.PageManager.GetAllPagesFlat(), p => p.Name == "Kontakt");
        var album = restored.AssetManager.GetRootAssetCategories(AssetType.Image).First();
        var image = Assert.Single(restored.AssetManager.GetImageAssetsByCategoryID(album.ID));
        Assert.True(File.Exists(image.GetFilePath(ImageFileVersion1.WorkingCopy)));
        Assert.True(_fixture.ProjectFolder.Exists);
    }

    [Fact]
    public void WithoutMediaTheImagesStayOutAndASecondRestoreGetsItsOwnFolder()
    {
        string zip;
        using (var project = _fixture.Open())
        {
            Directory.CreateDirectory(Path.Combine(_fixture.ProjectFolder.FullName, "media", "images"));
            File.WriteAllText(Path.Combine(_fixture.ProjectFolder.FullName, "media", "images", "x.txt"), "x");
            zip = backup(project, new CoreBackupInformation { IncludeMedia = false });
        }
        Assert.StartsWith(FolderStorageManager.BackupFolder.FullName, zip);
        using (var archive = ZipFile.OpenRead(zip))
        {
            Assert.DoesNotContain(archive.Entries, e => e.FullName.StartsWith("media/"));
        }

        var first = restorer().RestoreBackup(null, new RestoreBackupInformation { BackupZipFilePath = zip });
        var second = restorer().RestoreBackup(null, new RestoreBackupInformation { BackupZipFilePath = zip });
        Assert.Equal("Testseite", Path.GetFileName(first.DestinationFolderPath));
        Assert.Equal("Testseite (2)", Path.GetFileName(second.DestinationFolderPath));
    }

    [Fact]
    public void AFileThatIsNoProjectBackupIsRefusedAndLeavesNothingBehind()
    {
        var zip = Path.Combine(_fixture.Root.FullName, "fremd.zip");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        using (var writer = new StreamWriter(archive.CreateEntry("notiz.txt").Open())) writer.Write("keine Sicherung");

        Assert.Throws<InvalidOperationException>(() => restorer().RestoreBackup(null, new RestoreBackupInformation { BackupZipFilePath = zip }));
        Assert.Empty(FolderStorageManager.ProjectsFolder.GetFileSystemInfos());
        Assert.Throws<FileNotFoundException>(() => restorer().RestoreBackup(null, new RestoreBackupInformation { BackupZipFilePath = zip + ".fehlt" }));
    }
    [Fact]
    public void AScheduledBackupIsDueByItsSettingsAndKeepsTheNewestBackups()
    {
        using var project = _fixture.Open();
        var settings = new ProjectBackupSettings(project, this);
        Assert.False(settings.ShouldCreateScheduledBackupNow);
        settings.WantScheduledBackup = true;
        Assert.True(settings.ShouldCreateScheduledBackupNow);

        var destination = FolderStorageManager.BackupFolder;
        destination.Create();
        for (var day = 1; day <= 6; day++)
        {
            var old = Path.Combine(destination.FullName, $"Testseite-2020-01-0{day}-12-00-00.zip");
            File.WriteAllText(old, "alt");
            File.SetLastWriteTimeUtc(old, new DateTime(2020, 1, day, 12, 0, 0, DateTimeKind.Utc));
        }

        var result = new ProjectBackupController(project, this, null).CreateScheduledBackupAsync().GetAwaiter().GetResult();

        Assert.False(new ProjectBackupSettings(project, this).ShouldCreateScheduledBackupNow);
        var kept = destination.GetFiles("*.zip").Select(f => f.Name).ToList();
        Assert.Equal(ProjectBackupSettings.KeptScheduledBackups, kept.Count);
        Assert.Contains(Path.GetFileName(result.ResultingFileOrFolderPath), kept);
        Assert.DoesNotContain("Testseite-2020-01-01-12-00-00.zip", kept);
    }

    [Fact]
    public void ABackupForACloudGoesIntoItsSynchronisedFolderAndAnUnknownCloudFails()
    {
        var oneDrive = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "OneDrive"));
        var previous = Environment.GetEnvironmentVariable("OneDrive");
        Environment.SetEnvironmentVariable("OneDrive", oneDrive.FullName);
        try
        {
            using var project = _fixture.Open();
            var zip = backup(project, new CoreBackupInformation { CloudLocationUniqueNames = new[] { "onedrive" }, WantRegularDestination = false });

            Assert.Equal(Path.Combine(oneDrive.FullName, "NorvoFen", "Backups"), Path.GetDirectoryName(zip));
            Assert.False(FolderStorageManager.BackupFolder.Exists);
            Assert.Throws<InvalidOperationException>(() => backup(project, new CoreBackupInformation { CloudLocationUniqueNames = new[] { "NoSuchCloud" } }));
        }
        finally
        {
            Environment.SetEnvironmentVariable("OneDrive", previous);
        }
    }
}
