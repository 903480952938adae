using System.Collections.Concurrent;
using System.Net;
using NorvoFen.HtmlSpider.ClientLibrary;
using ZetaIpc.Runtime.Helper;

namespace NorvoFen.HtmlSpider.Tests;

/// <summary>
/// HtmlSpiderManager.Process starts the spider (obrizo.exe, built beside the tests) on the small
/// test site, served here on 127.0.0.1.
/// </summary>
public sealed class HtmlSpiderManagerTests
{
    private static readonly string ToolFolder = AppDomain.CurrentDomain.BaseDirectory;

    [Fact]
    public void SpiderDownloadsThePagesAndFilesOfTheSiteOnce()
    {
        using var server = new SiteServer();
        var destination = Path.Combine(Path.GetTempPath(), $"spidered-{Guid.NewGuid():N}");
        string? cms = null;
        var logTexts = new ConcurrentQueue<string>();
        try
        {
            var result = HtmlSpiderManager.Process(new HtmlSpiderProcessInformation
            {
                ExecutableFolderPath = ToolFolder,
                DownloadUrl = server.Url + "index.html",
                LogFolderLocation = destination,
                DestinationFolderPath = destination,
                ProgressAction = values => logTexts.Enqueue(values["logtext"]),
                NotifyAboutCmsTypeDetected = async type => { await Task.Yield(); cms = type; return true; },
            });

            Assert.False(result.Aborted);
            Assert.Equal(destination, result.BaseFolderPath);
            Assert.Equal("TestCMS 1.0", cms);
            Assert.Equal(["images/logo.png", "index.html", "page2.html"], server.Requests.OrderBy(r => r, StringComparer.Ordinal));
            Assert.Equal(TestSite.Logo, File.ReadAllBytes(Path.Combine(destination, "images", "logo.png")));
            Assert.Equal(TestSite.Files["index.html"], File.ReadAllBytes(Path.Combine(destination, "index.html")));
            // The root-relative links of the second page now lead to the saved copies; the image of
            // another server stays as it was.
            var page2 = File.ReadAllText(Path.Combine(destination, "page2.html"));
            Assert.Contains("<a href=\"index.html\">Home</a>", page2);
            Assert.Contains("src=\"http://127.0.0.1:1/remote.png\"", page2);
            Assert.Contains("Finished: 2 pages and 1 files in '" + destination + "'.", logTexts);
        }
        finally
        {
            if (Directory.Exists(destination))
                Directory.Delete(destination, true);
        }
    }

    [Fact]
    public void DecliningTheCmsTypeStopsTheSpider()
    {
        using var server = new SiteServer();
        var destination = Path.Combine(Path.GetTempPath(), $"spidered-{Guid.NewGuid():N}");
        try
        {
            var result = HtmlSpiderManager.Process(new HtmlSpiderProcessInformation
            {
                ExecutableFolderPath = ToolFolder,
                DownloadUrl = server.Url + "index.html",
                DestinationFolderPath = destination,
                NotifyAboutCmsTypeDetected = _ => Task.FromResult(false),
            });

            Assert.True(result.Aborted);
            Assert.Equal(["index.html"], server.Requests);
        }
        finally
        {
            if (Directory.Exists(destination))
                Directory.Delete(destination, true);
        }
    }

    [Fact]
    public void UnansweredUrlFailsWithTheToolsMessage()
    {
        // A query with '=' reaches the tool whole.
        var url = $"http://127.0.0.1:{FreePortHelper.GetFreePort()}/?page=1";

        var ex = Assert.Throws<HtmlSpiderException>(() => HtmlSpiderManager.Process(new HtmlSpiderProcessInformation
        {
            ExecutableFolderPath = ToolFolder,
            DownloadUrl = url,
            DestinationFolderPath = Path.Combine(Path.GetTempPath(), $"spidered-{Guid.NewGuid():N}"),
        }));

        Assert.Equal(1, ex.ExitCode);
        Assert.StartsWith($"Could not download '{url}': ", ex.Error);
    }

    /// <summary>
    /// Serves <see cref="TestSite.Files"/> on a free loopback port and notes each requested path.
    /// </summary>
    private sealed class SiteServer : IDisposable
    {
        private readonly HttpListener _listener = new();

        public SiteServer()
        {
            Url = $"http://127.0.0.1:{FreePortHelper.GetFreePort()}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(serve);
        }

        public string Url { get; }

        public ConcurrentQueue<string> Requests { get; } = new();

        public void Dispose() => _listener.Close();

        private void serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                var path = context.Request.Url!.AbsolutePath.TrimStart('/');
                Requests.Enqueue(path);
                if (TestSite.Files.TryGetValue(path, out var content))
                {
                    context.Response.ContentType = path.EndsWith(".html") ? "text/html; charset=utf-8" : "image/png";
                    context.Response.OutputStream.Write(content, 0, content.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }
    }
}
