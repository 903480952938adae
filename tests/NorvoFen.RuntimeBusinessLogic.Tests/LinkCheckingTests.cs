using System.Net;
using System.Net.Sockets;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.Rendering;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>
/// An article on the start page links to an existing page, a missing page and two addresses of a test
/// web server on 127.0.0.1 (one answers 200, one 404).
/// </summary>
public sealed class LinkCheckingTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;
    private readonly WebPage _about;
    private readonly HttpListener _listener = new();
    private readonly string _okUrl;
    private readonly string _missingUrl;

    public LinkCheckingTests()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        _ = Task.Run(serve);
        _okUrl = $"http://127.0.0.1:{port}/ok";
        _missingUrl = $"http://127.0.0.1:{port}/missing";

        _project = _fixture.Open();
        var home = _project.PageManager.GetPageChildPages(_project.PageManager.RootProjectFolder!)[0];
        _about = PageContentTests.AddPage(_project, "Über uns");
        var aboutPath = new SiteOutputMap(_project).GetRelativeOutputFilePath(_about);
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, home), "Links");
        article.Values["text"] =
            $"<p><a href=\"{aboutPath}\">Über uns</a> <a href=\"gibt-es-nicht.html\">weg</a> " +
            $"<a href=\"{_okUrl}\">gut</a> <a href='{_missingUrl}'>kaputt</a> <a href=\"mailto:info@example.org\">Post</a></p>";
        article.Store();
    }

    private async Task serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            context.Response.StatusCode = context.Request.Url!.AbsolutePath == "/ok" ? 200 : 404;
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        _listener.Close();
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public async Task TheCheckNamesExactlyTheBrokenLinksAndItsResultsAreRestored()
    {
        var result = await new LinkCheckingController(null, _project).Process(new LinkCheckingProcessInformation
        {
            CheckInternalHyperLinks = true,
            CheckExternalHyperLinks = true,
        });

        Assert.Null(result.Exception);
        Assert.Equal(new[] { "gibt-es-nicht.html", _missingUrl }, result.ResultItems.Select(i => i.Url).OrderBy(u => u.Length).ToArray());
        Assert.Equal(404, result.ResultItems.Single(i => i.IsExternal).StatusCode);

        var manager = new LinkCheckingPersistanceManager(_project.BaseFolderPath);
        Assert.Null(manager.TryRestore(importIfNotThere: false));
        manager.Persist(new LinkCheckingPersistanceData { LastScanGenerator = "test", IsCompleted = true, LastScanResults = result.ResultItems.ToArray() });

        var restored = new LinkCheckingPersistanceManager(_project.BaseFolderPath).TryRestore(importIfNotThere: false)!;
        Assert.True(restored.IsCompleted);
        Assert.False(restored.IsTooOld);
        Assert.Equal("test", restored.LastScanGenerator);
        var issue = ProgressInfoHelper.FillValues(restored.LastScanResults.Single(i => i.IsExternal), _project);
        Assert.Equal(_missingUrl, issue.ExternalUrl);
        Assert.True(issue.IsActive);
    }

    [Fact]
    public async Task ExcludedAddressesAndUncheckedKindsAreNotReported()
    {
        var controller = new LinkCheckingController(null, _project) { ExcludeWildcards = new[] { "*/MISSING", " " } };
        Assert.Equal(1, new LinkCheckingController(null, _project).ExcludeWildcardsCount);

        var result = await controller.Process(new LinkCheckingProcessInformation { CheckInternalHyperLinks = false, CheckExternalHyperLinks = true });
        Assert.Empty(result.ResultItems);

        result = await controller.Process(new LinkCheckingProcessInformation { CheckInternalHyperLinks = true, CheckExternalHyperLinks = false });
        Assert.Equal("gibt-es-nicht.html", Assert.Single(result.ResultItems).Url);
    }

    [Fact]
    public void RewriteRulesAreNeededWhenActivatedAndAfterAPageChangedItsAddress()
    {
        _about.FileName = "ueber-uns";
        _about.Store(StoreInformation.All);
        var generator = new UrlRewritingRenderingGenerator(_project, null, null, null);
        Assert.False(generator.NeedGenerateUrlRewrite);

        new UrlRewritingSettings(_project) { IsActive = true }.Store();
        Assert.True(new UrlRewritingSettings(_project).IsActive);
        Assert.True(generator.NeedGenerateUrlRewrite);

        // A build wrote the rules a moment ago.
        _project.SettingsDynamic.PersistValue(UrlRewritingSettings.EverCreatedRewriteFileSettingName, "true");
        generator.LatestBuildDate = DateTime.UtcNow;
        Assert.False(generator.NeedGenerateUrlRewrite);

        Thread.Sleep(20);

        new UrlRewritingPageChangeController(_project).NotifyPageStored(_about);
        Assert.True(generator.NeedGenerateUrlRewrite);

        // Renamed after the next build: its recorded address now leads elsewhere.
        generator.LatestBuildDate = DateTime.UtcNow;
        Thread.Sleep(1100);
        _about.FileName = "wir";
        _about.Store(StoreInformation.All);
        Assert.True(generator.NeedGenerateUrlRewrite);
    }
}
