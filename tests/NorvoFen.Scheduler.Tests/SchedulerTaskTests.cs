using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.Tests;

/// <summary>
/// Runs NorvoFen.Scheduler.exe on projects that the core makes, one task per test.
/// </summary>
public sealed class SchedulerTaskTests : IClassFixture<SchedulerFixture>
{
    private readonly SchedulerFixture _fixture;

    public SchedulerTaskTests(SchedulerFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public void BuildWritesTheStartPage()
    {
        var project = _fixture.CreateProject("build");

        var (code, output) = _fixture.Run("-build", project);

        Assert.True(code == 0, output);
        Assert.Contains("<title>Startseite - Testseite</title>", File.ReadAllText(Path.Combine(project, "output", "index.html")));
    }

    [Fact]
    public void PublishBuildsAndCopiesTheWebsiteIntoTheTargetFolder()
    {
        var target = Path.Combine(_fixture.Root, "published");
        var project = _fixture.CreateProject("publish", target);

        var (code, output) = _fixture.Run("-publish", project);

        Assert.True(code == 0, output);
        Assert.Contains("<h1>Startseite</h1>", File.ReadAllText(Path.Combine(target, "index.html")));
        Assert.True(File.Exists(Path.Combine(target, "layout", "css", "site.css")));
    }

    [Fact]
    public void PublishThroughTheHostingSendsTheWebsiteToTheHostingService()
    {
        // As the publishing configuration sets up the maker's hosting: the account is the server name, no folder.
        var server = new WebPublishingServer { WebPublishingProtocol = WebPublishingProtocolType.ProducerHosting, ServerName = SchedulerFixture.HostingUser, ServerFolder = string.Empty };
        server.ProducerHostingSettings.UserName = SchedulerFixture.HostingUser;
        server.ProducerHostingSettings.Password = SchedulerFixture.HostingPassword;
        var project = _fixture.CreateProject("hosting", server: server);

        var (code, output) = _fixture.Run("-publish", project);

        Assert.True(code == 0, output);
        Assert.Contains("<h1>Startseite</h1>", File.ReadAllText(Path.Combine(_fixture.HostingFolder, "index.html")));
        Assert.True(File.Exists(Path.Combine(_fixture.HostingFolder, "layout", "css", "site.css")));
    }

    [Fact]
    public void GenerateScreenshotTakesAPictureOfTheServedStartPage()
    {
        var project = _fixture.CreateProject("screenshot");

        var (code, output) = _fixture.Run("-command", "generate-screenshot", project);

        Assert.True(code == 0, output);
        var picture = Path.Combine(project, "content", "screenshot.png");
        Assert.True(File.Exists(picture), output);
        using var image = System.Drawing.Image.FromFile(picture);
        Assert.InRange(image.Width, 1000, 1024);
        Assert.Contains("Screenshot created: '" + picture + "'", output);
    }

    [Fact]
    public void UpgradeProjectBringsAnOlderProjectUpToDate()
    {
        var folder = _fixture.CreateProject("upgrade");
        using (var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off))
        {
            project.Load(new ZspFileOrDirectoryInfo(folder));
            WebProjectUpgradeController.ForceDbVersion(project, 1510);
            project.DataQuerier!.ExecuteNonQuery("DROP TABLE [PageUrlRewriteInfo]");
        }

        var (code, output) = _fixture.Run("-command", "upgrade-project", folder);

        Assert.True(code == 0, output);
        Assert.Contains("erfolgreich mit DLL-Konverter aktualisiert", output);
        Assert.False(WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation { WebProjectBaseFolderPath = folder }).NeedUpgrade);
        using var upgraded = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly);
        upgraded.Load(new ZspFileOrDirectoryInfo(folder));
        Assert.True(upgraded.DataQuerier!.ContainsTable("PageUrlRewriteInfo"));
    }

    [Fact]
    public void ANewerLayoutOnTheBackendIsDownloadedBeforeTheTasks()
    {
        var project = _fixture.CreateProject("download");

        var (code, output) = _fixture.Run("-build", project);

        Assert.True(code == 0, output);
        Assert.Contains("\"2.0\"", File.ReadAllText(Path.Combine(_fixture.Home, "NorvoFen", "Layouts", "plain", "layout.json")));
    }

    [Fact]
    public void AFolderThatIsNoProjectEndsWithExitCodeOne()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_fixture.Root, "no-project")).FullName;

        var (code, output) = _fixture.Run("-build", folder);
        var (missingCode, missingOutput) = _fixture.Run("-build", Path.Combine(_fixture.Root, "missing"));

        Assert.Equal(1, code);
        Assert.Contains("kein gültiges Webprojekt", output);
        Assert.Equal(1, missingCode);
        Assert.Contains("either not specified or does not exist", missingOutput);
    }

    [Fact]
    public void ReApplyBranchReplacesTheProjectContentByTheExportedBranch()
    {
        var package = Path.Combine(_fixture.Root, "branches", "Baeckerei");
        using (var source = new WebProject(new WebProjectContext(), ReadOnlyMode.Off))
        {
            source.Load(new ZspFileOrDirectoryInfo(_fixture.CreateProject("branch-source")));
            var page = WebPageManager.FactorNewPage(source.PageManager.RootProjectFolder!);
            page.Name = "Brötchen";
            page.Store(StoreInformation.All);
            BranchContentExportController.Export(new BranchContentExportInformation
            {
                WebProject = source, DestinationRootFolderPath = new DirectoryInfo(Path.GetDirectoryName(package)!), Name = "Baeckerei",
            });
        }

        var folder = _fixture.CreateProject("branch-target");
        var (code, output) = _fixture.Run("-command", "re-apply-branch", folder, "-branch", package);
        var (missingCode, missingOutput) = _fixture.Run("-command", "re-apply-branch", folder, "-branch", package + "-fehlt");

        Assert.True(code == 0, output);
        Assert.Contains("erfolgreich auf Projekt", output);
        using (var project = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly))
        {
            project.Load(new ZspFileOrDirectoryInfo(folder));
            Assert.Contains(project.PageManager.GetAllPagesFlat(), p => p.TreePath == "Testseite/Brötchen");
        }

        Assert.Equal(1, missingCode);
        Assert.Contains("ist nicht vorhanden", missingOutput);
    }
}
