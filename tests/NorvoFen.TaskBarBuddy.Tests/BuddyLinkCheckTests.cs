using System.Net;
using System.Net.Sockets;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.Tests;

/// <summary>
/// One running buddy with a monitored project whose start page links to a page that doesn't exist and to an
/// address on this machine where nothing answers. The public site the buddy probes before it checks links is a
/// web server of the test on 127.0.0.1 (setting "Connectivity.PublicHttpCheckUrl"); the check is forced
/// ("tbb.ForceHyperLinkChecking") instead of waiting its interval.
/// </summary>
public sealed class BuddyLinkCheckFixture : IDisposable
{
    private readonly string _root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "tbb-tests-" + Guid.NewGuid().ToString("N"));
    private readonly HttpListener _publicSite = new();

    public BuddyProcess Buddy { get; } = new();

    public string Project { get; }

    public string DeadExternalUrl { get; } = $"http://127.0.0.1:{freePort()}/weg.html";

    public string MainProgramRecord => Path.Combine(_root, "main-program-arguments.txt");

    public BuddyLinkCheckFixture()
    {
        var publicSite = $"http://127.0.0.1:{freePort()}/";
        _publicSite.Prefixes.Add(publicSite);
        _publicSite.Start();
        _ = Task.Run(async () =>
        {
            while (_publicSite.IsListening)
            {
                try { (await _publicSite.GetContextAsync()).Response.Close(); }
                catch (Exception) { return; }
            }
        });

        var folder = new DirectoryInfo(Path.Combine(_root, "site"));
        new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation { WebName = "Linkseite", ProjectFolderPath = folder });
        Project = folder.FullName;

        var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
        project.Load(new ZspFileOrDirectoryInfo(Project));
        var page = project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!)[0];
        var container = new WebContainer(project) { Page = page, AreaName = "content" };
        container.Store();
        var paragraph = new WebParagraph(project) { Container = container };
        paragraph.Store();
        var column = new WebParagraphColumn(project) { Paragraph = paragraph };
        column.Store();
        var article = new WebArticle(project) { ParagraphColumn = column, Name = "Links", StyleName = "text" };
        article.Values["text"] = $"<p><a href=\"gibt-es-nicht.html\">weg</a> <a href=\"{DeadExternalUrl}\">auch weg</a></p>";
        article.Store();
        project.Close(WaitFinishedInfo.None, true);

        TbbWebProjectHelper.AllProjectsToMonitor = [];
        TbbWebProjectHelper.EnsureProjectMonitored(Project);

        Buddy.Environment["TBB_TESTS_MAIN_PROGRAM_RECORD"] = MainProgramRecord;
        Buddy.Start("Connectivity.PublicHttpCheckUrl=" + publicSite, "tbb.ForceHyperLinkChecking=true");
    }

    private static int freePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public void Dispose()
    {
        Buddy.Dispose();
        _publicSite.Close();
        Directory.Delete(_root, true);
    }
}

public sealed class BuddyLinkCheckTests(BuddyLinkCheckFixture fixture) : IClassFixture<BuddyLinkCheckFixture>
{
    private BuddyProcess Buddy => fixture.Buddy;

    [Fact]
    public void DeadLinksOfAMonitoredProjectAreListedAndAnnounced()
    {
        var results = new LinkCheckingPersistanceManager(new DirectoryInfo(fixture.Project));
        Assert.True(Buddy.WaitFor(() => results.FilePath!.Exists && Buddy.Log.Contains("Starting hyperlink checking for project"), 180), Buddy.Log);

        // content/link-checking.json, written by the buddy, lists both dead links.
        var data = results.TryRestore(false)!;
        Assert.Equal("TaskBarBuddy", data.LastScanGenerator);
        Assert.Contains(data.LastScanResults, i => i is { Url: "gibt-es-nicht.html", IsExternal: false });
        Assert.Contains(data.LastScanResults, i => i.Url == fixture.DeadExternalUrl && i.IsExternal);

        // A click on the notice ("Ungültige Links gefunden", lower right of the screen) opens the project's link
        // check in the main program: none runs, so the buddy starts producer.exe beside itself with the command.
        Thread.Sleep(1500);
        XTest.ClickFromLowerRight(150, 60);

        Assert.True(Buddy.WaitFor(() => File.Exists(fixture.MainProgramRecord), 30), Buddy.Log);
        Assert.Equal(new[] { "-command", "show-check-hyperlinks-dialog", fixture.Project }, File.ReadAllLines(fixture.MainProgramRecord));
    }
}
