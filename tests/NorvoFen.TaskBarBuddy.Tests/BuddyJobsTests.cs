using System.Net;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.Tests;

/// <summary>
/// One running buddy and what the main program hands it, as 022 does when it closes a project: a project
/// made by the core put on the monitored list (030), with a picture of it wished (037) and a page whose
/// active period has begun; and a monitored project folder that was deleted since.
/// </summary>
public sealed class BuddyJobsFixture : IDisposable
{
    private readonly string _root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "tbb-tests-" + Guid.NewGuid().ToString("N"));

    public BuddyProcess Buddy { get; } = new();

    public string Project { get; }

    /// <summary>Where the main program's stand-in (producer.exe) writes the arguments the buddy started it with.</summary>
    public string MainProgramRecord => Path.Combine(_root, "main-program-arguments.txt");

    /// <summary>
    /// What a browser got from the buddy's preview web server for the website's start page in the external
    /// preview ("/external-preview/index.html"), asked while the server runs for the screenshot job.
    /// </summary>
    public Task<(HttpStatusCode Status, string Body)> ExternalPreview { get; }

    public BuddyJobsFixture()
    {
        var folder = new DirectoryInfo(Path.Combine(_root, "site"));
        new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation { WebName = "Testseite", ProjectFolderPath = folder });
        Project = folder.FullName;

        var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
        project.Load(new ZspFileOrDirectoryInfo(Project));
        var page = project.PageManager.GetAllPageIDsDeep(PageActiveMode.All, PageDirtyMode.All, StoreInformation.All)
            .Select(id => project.PageManager.GetPageByID(id)!).First();
        page.ActiveBegin = DateTime.Now.AddMinutes(-1);
        page.Store();
        project.SetWantScreenshot(new WantScreenshotOptions { Want = true, LayoutImageWidth = 800, LayoutImageHeight = 600 });
        project.Close(WaitFinishedInfo.None, true);

        var gone = Directory.CreateDirectory(Path.Combine(_root, "deleted")).FullName;
        TbbWebProjectHelper.AllProjectsToMonitor = [];
        TbbWebProjectHelper.EnsureProjectMonitored(gone);
        TbbWebProjectHelper.EnsureProjectMonitored(Project);
        Directory.Delete(gone);

        Buddy.Environment["TBB_TESTS_MAIN_PROGRAM_RECORD"] = MainProgramRecord;
        var packaging = Path.GetFullPath(Path.Combine(BuddyProcess.OutputFolder, "..", "..", "..", "..", "..", "stubs", "Packaging"));
        Buddy.Start(
            "alternativeScreenshotModuleFolderPath=" + BuddyProcess.OutputFolder,
            "alternativePackagingFolderPath=" + packaging,
            "tbb.forceTimePlanningCheck=true");

        ExternalPreview = Task.Run(() =>
        {
            string? url = null;
            Buddy.WaitFor(() => (url = Regex.Match(Buddy.Log, "Initialisiere Primär Webserver an URL „([^“]+)“").Groups[1].Value) != string.Empty, 120);
            try
            {
                using var client = new WebClient { Encoding = System.Text.Encoding.UTF8 };
                return (HttpStatusCode.OK, client.DownloadString(url + "external-preview/index.html"));
            }
            catch (WebException x) when (x.Response is HttpWebResponse response)
            {
                return (response.StatusCode, x.Message);
            }
        });
    }

    public void Dispose()
    {
        Buddy.Dispose();
        Directory.Delete(_root, true);
    }
}

public sealed class BuddyJobsTests(BuddyJobsFixture fixture) : IClassFixture<BuddyJobsFixture>
{
    private BuddyProcess Buddy => fixture.Buddy;

    [Fact]
    public void MonitoredProjectIsBuiltInTheBackgroundAndServedFromThePreviewWebServer()
    {
        var picture = Path.Combine(fixture.Project, "content", "screenshot.png");

        Assert.True(Buddy.WaitFor(() => File.Exists(picture) && Buddy.Log.Contains("Finished pot. screenshot generation"), 180), Buddy.Log);

        // Built into the preview folder by the screenshot job, in the background.
        Assert.Contains("<title>Startseite - Testseite</title>", File.ReadAllText(Path.Combine(fixture.Project, "preview", "index.html")));
        // The buddy's preview web server handed the built page to the screenshot program.
        Assert.Contains($"Sent file „{Path.Combine(fixture.Project, "preview", "index.html")}“", Buddy.Log);
        // The wish is done.
        Assert.Null(WebProjectScreenshotHelper.GetWantScreenshot(new DirectoryInfo(fixture.Project)));
    }

    [Fact]
    public async Task PageAskedFromTheExternalPreviewIsBuiltOnDemandAndServed()
    {
        var (status, body) = await fixture.ExternalPreview;

        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Contains("<title>Startseite - Testseite</title>", body);
        // Built into the output folder by the buddy's BuildController when it was asked for.
        Assert.True(File.Exists(Path.Combine(fixture.Project, "output", "index.html")));
    }

    [Fact]
    public void MonitoredFolderThatIsGoneIsLeftOut()
    {
        Assert.True(Buddy.WaitFor(() => Buddy.Log.Contains("Found 1 existing projects to monitor."), 120), Buddy.Log);

        Assert.Contains("Found 2 projects to monitor.", Buddy.Log);
        Assert.False(Buddy.Process!.HasExited);
    }

    [Fact]
    public void DuePageOfAMonitoredProjectIsAnnounced()
    {
        Assert.True(Buddy.WaitFor(() => Buddy.Log.Contains("Zeitplanungs-Checker-Benachrichtigung"), 120), Buddy.Log);

        Assert.Contains("Title = „Startseite“", Buddy.Log);
        Assert.Contains("was NOT notified", Buddy.Log);

        // A click on the notice (lower right of the screen) opens the project's time planning in the main
        // program: none runs, so the buddy starts producer.exe beside itself with the command and the project.
        Thread.Sleep(1500);
        XTest.ClickFromLowerRight(150, 60);

        Assert.True(Buddy.WaitFor(() => File.Exists(fixture.MainProgramRecord), 30), Buddy.Log);
        Assert.Equal(new[] { "-command", "show-time-planning-dialog", fixture.Project }, File.ReadAllLines(fixture.MainProgramRecord));
    }
}
