using System.Configuration;
using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Tests;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>The online widget library's update, against the backend stand-in, for the project open in the host.</summary>
[Collection("MainHost")]
public sealed class OnlineLibraryTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private DirectoryInfo? _installed;

    public OnlineLibraryTests()
    {
        // As the main window opens a project: the open one is cleared, then the host's project loads the folder.
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
        if (_installed?.Exists == true) _installed.Delete(true);
    }

    [Fact]
    public void ANewerVersionOfTheProjectsWidgetIsDownloadedAndInstalled()
    {
        // A widget of the project's own, version 1.0; the online library has 2.0 of it.
        var name = "kachel-" + Guid.NewGuid().ToString("N");
        var own = Directory.CreateDirectory(Path.Combine(_fixture.ProjectFolder.FullName, "article-styles", name));
        File.WriteAllText(Path.Combine(own.FullName, "widget.json"), $$"""{ "name": "{{name}}", "version": "1.0" }""");
        File.WriteAllText(Path.Combine(own.FullName, "standard.html"), "<div>{{field:text}}</div>");
        var data = Path.Combine(_fixture.Root.FullName, "backend");
        var zip = Path.Combine(data, "widgets", name, "2.0.zip");
        Directory.CreateDirectory(Path.GetDirectoryName(zip)!);
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            foreach (var (entry, text) in new[] { ("widget.json", $$"""{ "name": "{{name}}", "version": "2.0" }"""), ("standard.html", "<p>{{field:text}}</p>") })
            {
                using var writer = new StreamWriter(archive.CreateEntry(entry).Open());
                writer.Write(text);
            }
        }
        _installed = new DirectoryInfo(Path.Combine(MainHost.Instance.FolderStorageManager.WidgetsFolder.FullName, name));
        using var backend = Backend.Start(data);

        IWidgetDownloadProcessImplementer download = new WidgetDownloadController();
        Assert.True(download.CheckDownloadWidgets(MainHost.Instance.Project, new Cancelable(CancellationToken.None)));

        Assert.Contains("\"2.0\"", File.ReadAllText(Path.Combine(_installed.FullName, "widget.json")));
        Assert.Equal("<p>{{field:text}}</p>", File.ReadAllText(Path.Combine(_installed.FullName, "standard.html")));
    }

    [Fact]
    public void AnIncompleteWidgetFolderWithAVersionWithoutADotIsCompletedFromTheLibrary()
    {
        // A widget folder without its templates; its widget.json gives the version as a single number.
        var name = "kachel-" + Guid.NewGuid().ToString("N");
        var own = Directory.CreateDirectory(Path.Combine(_fixture.ProjectFolder.FullName, "article-styles", name));
        File.WriteAllText(Path.Combine(own.FullName, "widget.json"), $$"""{ "name": "{{name}}", "settings": { "version": "2" } }""");
        var data = Path.Combine(_fixture.Root.FullName, "backend");
        var zip = Path.Combine(data, "widgets", name, "2.0.zip");
        Directory.CreateDirectory(Path.GetDirectoryName(zip)!);
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            foreach (var (entry, text) in new[] { ("widget.json", $$"""{ "name": "{{name}}", "version": "2.0" }"""), ("standard.html", "<p>{{field:text}}</p>") })
            {
                using var writer = new StreamWriter(archive.CreateEntry(entry).Open());
                writer.Write(text);
            }
        }
        _installed = new DirectoryInfo(Path.Combine(MainHost.Instance.FolderStorageManager.WidgetsFolder.FullName, name));
        using var backend = Backend.Start(data);

        new WidgetDownloadUIController().CheckDownloadWidget(MainHost.Instance.Project, own, new Cancelable(CancellationToken.None));

        Assert.Equal("<p>{{field:text}}</p>", File.ReadAllText(Path.Combine(_installed.FullName, "standard.html")));
    }

    /// <summary>
    /// The backend stand-in (stubs/NorvoFenBackend) on a free loopback port, with the program's setting
    /// "alternativeBackendBaseUrl" pointing at it while it runs.
    /// </summary>
    internal sealed class Backend : IDisposable
    {
        private const string Setting = "alternativeBackendBaseUrl";
        private Process _process = null!;
        private bool _hadConfiguration;

        /// <summary>Its address (also of the shop web API it stands in for).</summary>
        public string Url { get; private set; } = string.Empty;

        public static Backend Start(string dataFolder)
        {
            Directory.CreateDirectory(dataFolder);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var server = Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", "stubs", "NorvoFenBackend", "bin", output.Parent!.Name, "net10.0", "NorvoFenBackend.dll"));
            var url = $"http://127.0.0.1:{port}";
            var backend = new Backend { Url = url, _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" \"{dataFolder}\" --url {url}") { UseShellExecute = false })! };
            for (var start = DateTime.UtcNow; ; Thread.Sleep(100))
            {
                try
                {
                    using var client = new TcpClient();
                    client.Connect(IPAddress.Loopback, port);
                    break;
                }
                catch (SocketException) when (DateTime.UtcNow - start < TimeSpan.FromSeconds(30) && !backend._process.HasExited)
                {
                }
            }

            backend._hadConfiguration = File.Exists(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
            setting(url);
            return backend;
        }

        private static void setting(string? url)
        {
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.AppSettings.Settings.Remove(Setting);
            if (url != null) configuration.AppSettings.Settings.Add(Setting, url);
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            InternetConnectionChecker.EnsureNextCheckForced();
        }

        public void Dispose()
        {
            setting(null);
            if (!_hadConfiguration) File.Delete(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
            if (!_process.HasExited) _process.Kill(true);
            _process.Dispose();
        }
    }
}
