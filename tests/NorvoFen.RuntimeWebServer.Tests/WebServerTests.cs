using System.Net;
using System.Net.Http;
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;
using NorvoFen.RuntimeWebServer.ExtendedWebServer;

namespace NorvoFen.RuntimeWebServer.Tests;

public sealed class WebServerTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "nf-ws-" + Guid.NewGuid().ToString("N"));
    private readonly FolderWebServer _server;
    private readonly HttpClient _client = new();

    public WebServerTests()
    {
        Directory.CreateDirectory(Path.Combine(_folder, "sub"));
        File.WriteAllText(Path.Combine(_folder, "sub", "index.html"), "<p>Hallo</p>");
        _server = new FolderWebServer(_folder);
    }

    public void Dispose()
    {
        _server.Uninitialize("Test beendet.");
        _client.Dispose();
        Directory.Delete(_folder, true);
    }

    [Fact]
    public async Task Serves_a_file_of_the_folder_and_404_for_a_missing_one()
    {
        _server.Initialize();
        var baseUrl = _server.CoreBaseFullAbsoluteUrl;
        Assert.Matches(@"^http://127\.0\.0\.1:\d+/$", baseUrl);

        using (var response = await _client.GetAsync(baseUrl + "files/sub/index.html?x=1"))
        {
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("<p>Hallo</p>", await response.Content.ReadAsStringAsync());
            Assert.Contains("no-store", response.Headers.CacheControl!.ToString());
        }

        using (var response = await _client.GetAsync(baseUrl + "FILES/sub/missing.html"))
        {
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Contains("missing.html", await response.Content.ReadAsStringAsync());
        }

        // What the derived module leaves to the base module is not claimed: 404.
        using (var response = await _client.GetAsync(baseUrl + "other/index.html"))
        {
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }
    }

    [Fact]
    public async Task Keeps_its_address_until_stopped_and_starts_again_after()
    {
        _server.Initialize();
        var first = _server.CoreBaseFullAbsoluteUrl;
        _server.Initialize();
        Assert.Equal(first, _server.CoreBaseFullAbsoluteUrl);

        _server.Uninitialize("Test.");
        Assert.Null(_server.CoreBaseFullAbsoluteUrl);
        await Assert.ThrowsAsync<HttpRequestException>(() => _client.GetAsync(first + "files/sub/index.html"));

        _server.Initialize();
        using var response = await _client.GetAsync(_server.CoreBaseFullAbsoluteUrl + "files/sub/index.html");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    /// <summary>
    /// A server as the preview servers are made: its module maps a URL prefix to a folder.
    /// </summary>
    private sealed class FolderWebServer : WebServer
    {
        private readonly string _folder;

        public FolderWebServer(string folder) : base("Test")
        {
            _folder = folder;
        }

        protected override HttpModule CreateModule() => new FolderModule(this);

        private sealed class FolderModule : MyHttpModule
        {
            private readonly FolderWebServer _server;

            public FolderModule(FolderWebServer server)
            {
                _server = server;
            }

            public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
            {
                var url = request.Uri.PathAndQuery;
                if (!url.StartsWith("/files", StringComparison.OrdinalIgnoreCase))
                {
                    return base.Process(request, response, session);
                }

                var filePath = Path.Combine(_server._folder, CleanUriEnd(RemoveUriStart(["/files"], url)).TrimStart('/'));
                if (!File.Exists(filePath))
                {
                    Send404(_server.InstanceName, response, filePath);
                    return true;
                }

                var bytes = File.ReadAllBytes(filePath);
                response.ContentType = "text/html";
                AddNeverCache(response);
                response.ContentLength = bytes.Length;
                response.SendHeaders();
                response.SendBody(bytes, 0, bytes.Length);
                return true;
            }
        }
    }
}
