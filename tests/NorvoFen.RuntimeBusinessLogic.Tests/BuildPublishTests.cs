using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>
/// A project of two pages built into its output folder and published. The FTP and SFTP tests need the
/// test servers of tests/SyvaZa.Runtime.Tests/servers.sh (FTP 127.0.0.1:2121, SFTP :2222, user syvazatest).
/// </summary>
public sealed class BuildPublishTests : IDisposable
{
    private const string FtpUser = "syvazatest";
    private const string FtpPassword = "syvazatest-pw";
    private const string FtpHome = "/home/syvazatest/remote";

    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;
    private readonly WebPage _home;
    private readonly WebPage _about;
    private readonly WebArticle _aboutArticle;

    public BuildPublishTests()
    {
        _project = _fixture.Open();
        // The start page that every new project has (index.html).
        _home = _project.PageManager.GetPageChildPages(_project.PageManager.RootProjectFolder!)[0];
        _home.Title = "Willkommen bei uns";
        _home.Store(StoreInformation.All);
        var homeArticle = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, _home), "Begrüßung");
        homeArticle.Values["title"] = "Hallo";
        homeArticle.Values["text"] = "<p>Schön, dass Sie da sind.</p>";
        homeArticle.Store();

        _about = PageContentTests.AddPage(_project, "Über uns");
        _aboutArticle = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, _about), "Geschichte");
        _aboutArticle.Values["title"] = "Unsere Geschichte";
        _aboutArticle.Values["text"] = "<p>Gegründet 1999.</p>";
        _aboutArticle.Store();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private sealed class TestBuildParameterInfo : BuildParameterInfo
    {
        public TestBuildParameterInfo(WebProject webProject, bool isRebuild)
            : base(webProject, new StoreInformation(OutputFlavor.Production), isRebuild)
        {
        }
    }

    private RenderEngineResult build(bool rebuild = false)
    {
        var bpi = new TestBuildParameterInfo(_project, rebuild);
        if (rebuild) bpi.AutoConfigureForRebuild(null!, ProgressGuiMode.ToStdoutOnly);
        else bpi.AutoConfigureForBuild(null!, ProgressGuiMode.ToStdoutOnly);
        return new RenderEngine(new RenderEngineContext { WebProject = _project }).Process(bpi);
    }

    private string outputText(string relativePath) =>
        File.ReadAllText(Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, relativePath));

    private async Task<PublishEngineManager> publishAsync(WebPublishingServer server, bool republish = false)
    {
        _project.SettingsPublishing.PublishingServer = server;
        var ppi = new PublishParameterInfo(_project, new StoreInformation(OutputFlavor.WebRaw));
        if (republish) ppi.AutoConfigureForRepublish(ListFillMode.ListOnly);
        else ppi.AutoConfigureForPublish(ListFillMode.ListOnly);
        await using var manager = new PublishEngineManager(_project, null, null);
        await manager.ProcessAsync(ppi);
        return manager;
    }

    private static WebPublishingServer ftpServer(string folder, string password = FtpPassword) => new()
    {
        WebPublishingProtocol = WebPublishingProtocolType.Ftp,
        ServerName = "127.0.0.1",
        Port = 2121,
        UserName = FtpUser,
        Password = password,
        ServerFolder = folder,
    };

    [Fact]
    public void EachPageHoldsItsArticlesItsTitleAndTheLinksBetweenThePages()
    {
        var result = build();

        Assert.Equal(new[] { _home.ID, _about.ID }, result.BuiltPageIDs);
        var home = outputText("index.html");
        var about = outputText("ueber-uns.html");
        Assert.Contains("<title>Willkommen bei uns - Testseite</title>", home);
        Assert.Contains("<h2>Hallo</h2>", home);
        Assert.Contains("<p>Schön, dass Sie da sind.</p>", home);
        Assert.DoesNotContain("Gegründet", home);
        Assert.Contains("<a href=\"ueber-uns.html\">Über uns</a>", home);
        Assert.Contains("<title>Über uns - Testseite</title>", about);
        Assert.Contains("<p>Gegründet 1999.</p>", about);
        Assert.Contains("<a href=\"index.html\">Startseite</a>", about);
        Assert.Contains("href=\"layout/css/site.css\"", about);
        Assert.True(File.Exists(Path.Combine(result.OutputFolder!.FullName, "layout", "css", "site.css")));
        Assert.DoesNotContain("{{", about);
    }

    [Fact]
    public void ContainersParagraphsAndColumnsWrapTheArticlesWithTheirClasses_ThePageAndItsAreaCarryTheirs()
    {
        build();
        var column = _aboutArticle.ParagraphColumn!;
        var paragraph = column.Paragraph!;
        var container = paragraph.Container!;
        container.CssClass = "band";
        container.InlineCss = "background: #eee";
        container.Store();
        paragraph.CssClass = "row wide";
        paragraph.Store();
        column.CssClass = "left";
        column.Store();
        _about.CssClass = "team-page";
        _about.SetAreaCssClass("content", "hero");
        _about.Store(StoreInformation.All);

        Assert.Equal(new[] { _about.ID }, build().BuiltPageIDs);
        var about = outputText("ueber-uns.html");
        Assert.Contains("<div class=\"container band\" style=\"background: #eee\"><div class=\"paragraph row wide\"><div class=\"column left\">\n<div class=\"article\"", about);
        Assert.Contains("<body class=\"team-page\"", about);
        Assert.Contains("<main class=\"site-content hero\"", about);
        Assert.Contains("<div class=\"container\"><div class=\"paragraph\"><div class=\"column\">", outputText("index.html"));
    }

    [Fact]
    public void ASecondBuildRendersOnlyThePageThatChanged_ARebuildAllOfThem()
    {
        build();
        _aboutArticle.Values["text"] = "<p>Gegründet 2001.</p>";
        _aboutArticle.Store();

        var second = build();

        Assert.Equal(new[] { _about.ID }, second.BuiltPageIDs);
        Assert.Equal(new[] { _home.ID }, second.UnchangedPageIDs);
        Assert.Contains("Gegründet 2001.", outputText("ueber-uns.html"));
        Assert.Equal(new[] { _home.ID, _about.ID }, build(rebuild: true).BuiltPageIDs);
    }

    [Fact]
    public void RenamingAPageRebuildsTheMenuOfAllPagesAndRemovesItsOldFile()
    {
        build();
        _about.Name = "Team";
        _about.Store(StoreInformation.All);

        var second = build();

        Assert.Equal(new[] { _home.ID, _about.ID }, second.BuiltPageIDs);
        Assert.Equal(new[] { "ueber-uns.html" }, second.DeletedFiles);
        Assert.Contains("<a href=\"team.html\">Team</a>", outputText("index.html"));
    }

    private sealed class NoticeFetcher : IFreewareVersionNoticeFetcher
    {
        public FetchedVersionNotice? Fetch() => new()
        {
            AnchorTexts = new[] { new AnchorText { Text = "Erstellt mit NorvoFen", NoFollow = true, Count = 1 } },
            LinkDestinations = new[] { new LinkDestination { Url = "https://www.example.com/free", Count = 1 } },
        };
    }

    [Fact]
    public void ABuildOfChosenPagesBuildsOnlyThoseAndKeepsTheOthersFiles()
    {
        build(rebuild: true);
        var bpi = new TestBuildParameterInfo(_project, true) { PageIDs = new NorvoFen.RuntimeBase.Collections.UniqueIntCollection(new[] { _about.ID }) };
        bpi.AutoConfigureForRebuild(null!, ProgressGuiMode.ToStdoutOnly);
        var result = new RenderEngine(new RenderEngineContext { WebProject = _project }).Process(bpi);

        Assert.Equal(new[] { _about.ID }, result.BuiltPageIDs);
        Assert.Empty(result.DeletedFiles);
        Assert.True(File.Exists(Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, "index.html")));
    }

    [Fact]
    public void TheFreewareNoticeOfTheHostGoesOntoEveryPage()
    {
        var bpi = new TestBuildParameterInfo(_project, false);
        bpi.AutoConfigureForBuild(null!, ProgressGuiMode.ToStdoutOnly);
        new RenderEngine(new RenderEngineContext { WebProject = _project, FreewareVersionNotifyFetcher = new NoticeFetcher() }).Process(bpi);

        foreach (var file in new[] { "index.html", "ueber-uns.html" })
        {
            Assert.Contains("<div class=\"freeware-notice\"><a href=\"https://www.example.com/free\" rel=\"nofollow\">Erstellt mit NorvoFen</a></div>\n</body>", outputText(file));
        }
    }

    [Fact]
    public void RobotsTxtIsWrittenWithTheAdditionalLinesAndRemovedOnceGeneratingIsSwitchedOff()
    {
        new RobotsTxtController(_project).AdditionalLines = "Disallow: /intern/";
        build();
        Assert.Equal("User-agent: *\nAllow: /\n\nDisallow: /intern/\n", outputText("robots.txt"));

        _project.SettingsGeneral.WantGenerateRobotsTxt = false;
        _project.SettingsGeneral.Store();
        build();
        Assert.True(File.Exists(Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, "robots.txt")));

        new RobotsTxtController(_project).WantDeleteRobotsTxt = true;
        build();
        Assert.False(File.Exists(Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, "robots.txt")));
        Assert.False(new RobotsTxtController(_project).WantDeleteRobotsTxt);
    }

    [Fact]
    public async Task TheBuiltSiteIsPublishedThroughTheFileEngine_ThenOnlyWhatChanged()
    {
        build();
        var target = Path.Combine(_fixture.Root.FullName, "published");
        var server = new WebPublishingServer { WebPublishingProtocol = WebPublishingProtocolType.FileCopy, ServerFolder = target };

        var first = await publishAsync(server);
        Assert.Contains("<p>Gegründet 1999.</p>", File.ReadAllText(Path.Combine(target, "ueber-uns.html")));
        Assert.True(File.Exists(Path.Combine(target, "index.html")));
        Assert.True(File.Exists(Path.Combine(target, "layout", "css", "site.css")));
        Assert.Equal(4, first.UploadedJobs.Count);

        _aboutArticle.Values["text"] = "<p>Gegründet 2001.</p>";
        _aboutArticle.Store();
        build();
        var second = await publishAsync(server);

        Assert.Equal(new[] { "ueber-uns.html" }, second.UploadedJobs.Select(j => j.RemoteRelativeFilePath));
        Assert.Contains("Gegründet 2001.", File.ReadAllText(Path.Combine(target, "ueber-uns.html")));
    }

    /// <summary>SFTP with the settings' default SSH settings (no host key algorithm chosen).</summary>
    [Theory]
    [InlineData(WebPublishingProtocolType.Ftp, 2121)]
    [InlineData(WebPublishingProtocolType.Sftp, 2222)]
    public async Task TheBuiltSiteIsPublishedThroughFtpAndSftp(WebPublishingProtocolType protocol, int port)
    {
        build();
        var folder = FtpHome + "/bl-" + Guid.NewGuid().ToString("N");
        var server = ftpServer(folder);
        server.WebPublishingProtocol = protocol;
        server.Port = port;

        await publishAsync(server);

        Assert.Contains("<p>Gegründet 1999.</p>", File.ReadAllText(folder + "/ueber-uns.html"));
        Assert.True(File.Exists(folder + "/layout/css/site.css"));
        Directory.Delete(folder, true);
    }

    [Fact]
    public async Task ATargetThatRefusesTheLoginFailsThePublishAndNothingCountsAsSent()
    {
        build();
        var server = ftpServer(FtpHome + "/bl-refused", "wrong");

        await Assert.ThrowsAsync<PublishingException>(() => publishAsync(server));

        var ppi = new PublishParameterInfo(_project, StoreInformation.All);
        ppi.AutoConfigureForPublish();
        Assert.Equal(2, ppi.PageJobsToCopy.Count);
    }

    [Fact]
    public async Task TheConnectionTestReportsARefusedLoginAndLeavesNoTestFileBehind()
    {
        var folder = FtpHome + "/bl-test-" + Guid.NewGuid().ToString("N");
        var good = new ConnectionTestController(null, ftpServer(folder), new SimpleWwwAddressHolder(), null);
        var refused = new ConnectionTestController(null, ftpServer(folder, "wrong"), new SimpleWwwAddressHolder(), null);

        await good.TestAsync(null, true, false);
        await refused.TestAsync(null, true, false);

        Assert.Null(good.FailedError);
        Assert.Empty(Directory.GetFiles(folder));
        Assert.IsType<PublishingException>(refused.FailedError);
        Directory.Delete(folder, true);
    }
}
