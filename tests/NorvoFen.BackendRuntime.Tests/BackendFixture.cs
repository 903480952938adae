using System.IO.Compression;
using System.Text;
using Microsoft.AspNetCore.Builder;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFenBackend;

namespace NorvoFen.BackendRuntime.Tests;

/// <summary>
/// A data folder with a few elements in several versions, served by the backend stand-in on a
/// free 127.0.0.1 port for all tests of the class.
/// </summary>
public sealed class BackendFixture : IAsyncLifetime
{
    public string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));

    public string BaseUrl { get; private set; } = "";

    private WebApplication? _app;

    public ServerInformation Si() => new() { BaseUrl = BaseUrl };

    /// <summary>
    /// The stored zip of an element in a version.
    /// </summary>
    public byte[] Zip(string kind, string id, string version) => File.ReadAllBytes(Path.Combine(DataFolder, kind, id, version + ".zip"));

    public async Task InitializeAsync()
    {
        foreach (var (kind, id, versions) in new[]
                 {
                     ("layouts", "corporate-blue", new[] { "1.0", "1.2", "1.10" }),
                     ("layouts", "minimal", new[] { "2.0" }),
                     ("widgets", "slider", new[] { "1.0", "2.0" }),
                     ("article-groups", "faq", new[] { "1.0" }),
                     ("article-groups", "team", new[] { "3.0" }),
                     ("project-templates", "restaurant", new[] { "5.1" }),
                     ("project-templates", "shop", new[] { "1.0" }),
                     ("dynamic-modules", "PdfExport", new[] { "3.0", "3.1" }),
                 })
        {
            foreach (var version in versions) writeZip(Path.Combine(DataFolder, kind, id, version + ".zip"), $"{id} {version}");
        }

        write("task-bar-buddy/GetPollInterval.json", """{"PollIntervalSeconds":"900"}""");
        write("misc/freeware-version-notify.json", """{"anchorTemplate":"Made with {0}","anchorTexts":[{"text":"a website builder","noFollow":true,"count":2}],"linkDestinations":[{"url":"https://example.org/","count":1}]}""");
        write("web-fonts/webfonts.json", """{"items":[{"family":"Roboto"}]}""");
        write("web-fonts/files/roboto.woff2", "font bytes");
        write("stock-images/animals/cat.png", "png");
        write("stock-images/animals/dog.png", "png");
        write("stock-images/city/bridge.jpg", "jpg");

        _app = BackendStandIn.Build(DataFolder, "http://127.0.0.1:0");
        await _app.StartAsync();
        BaseUrl = _app.Urls.Single();
    }

    public async Task DisposeAsync()
    {
        if (_app != null) await _app.DisposeAsync();
        Directory.Delete(DataFolder, true);
    }

    private void write(string relativePath, string text)
    {
        var path = Path.Combine(DataFolder, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, text);
    }

    private static void writeZip(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        using var writer = new StreamWriter(zip.CreateEntry("index.html").Open(), Encoding.UTF8);
        writer.Write(text);
    }
}
