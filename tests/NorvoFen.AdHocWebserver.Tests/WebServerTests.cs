using System.Net;
using System.Net.Http;
using NorvoFen.AdHocWebserver.BL;

namespace NorvoFen.AdHocWebserver.Tests;

public sealed class WebServerTests : IDisposable
{
    private readonly string _root = Directory.CreateTempSubdirectory("zp-ahw-test-").FullName;
    private readonly WebServer _webServer = new(new Processor());
    private readonly HttpClient _client = new();

    public WebServerTests()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_root, "site", "sub")).Parent!.FullName;
        File.WriteAllText(Path.Combine(folder, "sub", "page.html"), "<p>Hallo</p>");
        File.WriteAllText(Path.Combine(_root, "secret.txt"), "secret");
        _webServer.Initialize(folder, 0);
    }

    public void Dispose()
    {
        _webServer.Shutdown();
        _client.Dispose();
        Directory.Delete(_root, true);
    }

    [Fact]
    public async Task Serves_file_from_folder()
    {
        using var response = await _client.GetAsync(_webServer.CoreBaseFullAbsoluteUrl + "sub/page.html");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("text/html", response.Content.Headers.ContentType?.MediaType);
        Assert.Equal("<p>Hallo</p>", await response.Content.ReadAsStringAsync());
    }

    [Theory]
    [InlineData("missing.html")]
    [InlineData("..%2Fsecret.txt")]
    public async Task Answers_404_for_missing_or_outside_file(string path)
    {
        using var response = await _client.GetAsync(_webServer.CoreBaseFullAbsoluteUrl + path);

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        Assert.Contains("/" + path, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Missing_file_with_markup_in_its_name_is_named_encoded_in_the_404_page()
    {
        using var response = await _client.GetAsync(_webServer.CoreBaseFullAbsoluteUrl + "%3Cb%3Ex.html");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        Assert.Contains("/&lt;b&gt;x.html", await response.Content.ReadAsStringAsync());
    }
}
