using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.Tests;

/// <summary>
/// A data folder with a few elements in several versions, served by the backend stand-in
/// (stubs/NorvoFenBackend, started as a process) on a free 127.0.0.1 port for all tests of the class.
/// </summary>
public sealed class BackendFixture : IAsyncLifetime
{
    public string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));

    public string BaseUrl { get; private set; } = "";

    private Process? _server;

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

        var port = FreePort();
        BaseUrl = $"http://127.0.0.1:{port}";
        // bin/<configuration>/<target> of this project -> the stand-in's net10.0 output of the same configuration.
        var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        var server = Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", "stubs", "NorvoFenBackend", "bin", output.Parent!.Name, "net10.0", "NorvoFenBackend.dll"));
        _server = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" \"{DataFolder}\" --url {BaseUrl}")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        })!;
        _server.OutputDataReceived += (_, _) => { };
        _server.ErrorDataReceived += (_, _) => { };
        _server.BeginOutputReadLine();
        _server.BeginErrorReadLine();

        for (var start = DateTime.UtcNow; ; await Task.Delay(100))
        {
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(IPAddress.Loopback, port);
                return;
            }
            catch (SocketException) when (DateTime.UtcNow - start < TimeSpan.FromSeconds(30) && !_server.HasExited)
            {
            }
        }
    }

    public Task DisposeAsync()
    {
        if (_server is { HasExited: false })
        {
            _server.Kill();
            _server.WaitForExit(5000);
        }

        _server?.Dispose();
        Directory.Delete(DataFolder, true);
        return Task.CompletedTask;
    }

    /// <summary>
    /// A loopback port that was free a moment ago.
    /// </summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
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
