using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class FontTests : IDisposable
{
    private readonly DirectoryInfo _root = new(Path.Combine(Path.GetTempPath(), "norvofen-fonts-tests-" + Guid.NewGuid().ToString("N")));

    public void Dispose()
    {
        try { _root.Delete(true); } catch (IOException) { }
    }

    [Fact]
    public async Task TheFontCatalogueComesFromTheBackendAndIsKeptForWhenItCantBeReached()
    {
        var data = Path.Combine(_root.FullName, "backend");
        Directory.CreateDirectory(Path.Combine(data, "web-fonts"));
        File.WriteAllText(Path.Combine(data, "web-fonts", "webfonts.json"),
            """{"items":[{"family":"Roboto","category":"sans-serif","variants":["700","regular"],"files":{"700":"http://127.0.0.1/r700.ttf","regular":"http://127.0.0.1/r.ttf"}},{"family":"Lora","files":{}}]}""");
        var settings = new SettingsEnvironment(new DirectoryInfo(Path.Combine(_root.FullName, "settings")));

        using (var server = await BackendProcess.StartAsync(data))
        {
            var fonts = new WebFontsBusinessController(settings, null, new BackendCaller(server.BaseUrl)).AllFonts.ToArray();
            Assert.Equal(new[] { "Roboto", "Lora" }, fonts.Select(f => f.Family));
            Assert.Equal("http://127.0.0.1/r.ttf", fonts[0].GetRegularFile()!.File);
            Assert.Null(fonts[1].GetRegularFile());
        }

        // The backend is gone and the kept copy is old: it is used all the same.
        var kept = new FileInfo(Path.Combine(settings.MiscSettingsFolderPath.FullName, WebFontsBusinessController.CacheFileName));
        kept.LastWriteTime = DateTime.Now.AddDays(-3);
        var offline = new WebFontsBusinessController(settings, null, new BackendCaller("http://127.0.0.1:" + BackendProcess.FreePort()));
        Assert.Equal("Roboto", offline.AllFonts.First().Family);
    }

    private sealed class SettingsEnvironment : IAdditionalClientSettingsEnvironment
    {
        public SettingsEnvironment(DirectoryInfo folder) => MiscSettingsFolderPath = folder;

        public DirectoryInfo MiscSettingsFolderPath { get; }
    }

    /// <summary>As the programs' web font controllers answer the core: through 039's web fonts manager.</summary>
    private sealed class BackendCaller : IBackendServerCaller
    {
        private readonly string _baseUrl;

        public BackendCaller(string baseUrl) => _baseUrl = baseUrl;

        public IEnumerable<Tuple<string, object>> CallServer(IEnumerable<Tuple<string, object>> information, bool allowOffline) =>
            new[] { Tuple.Create("content", (object)(new WebFontsRestApiManager(new ServerInformation { BaseUrl = _baseUrl }).GetJsonSync().Content ?? string.Empty)) };

        public bool IsOnline => true;

        public byte[] DirectDownloadData(string url, string userAgent) => throw new NotSupportedException();
    }
}
