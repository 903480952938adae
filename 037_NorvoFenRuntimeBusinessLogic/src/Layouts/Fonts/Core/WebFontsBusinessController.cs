using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>
/// The catalogue of web fonts (Google Fonts' format, as the backend hands it on): asked from the
/// backend through the program's <see cref="IBackendServerCaller"/> and kept in webfonts.json of the
/// settings folder for a day; when the backend can't be reached, the kept copy (of any age) is used.
/// </summary>
public sealed partial class WebFontsBusinessController
{
    public const string CacheFileName = @"webfonts.json";

    private static readonly TimeSpan MaxCacheAge = TimeSpan.FromDays(1);

    private readonly IAdditionalClientSettingsEnvironment _settingsEnvironment;
    private readonly IGlobalFolderEnvironment? _folderEnvironment;
    private readonly IBackendServerCaller _serverCaller;
    private GoogleFontModel[]? _fonts;

    public WebFontsBusinessController(
        IAdditionalClientSettingsEnvironment settingsEnvironment,
        IGlobalFolderEnvironment? folderEnvironment,
        IBackendServerCaller serverCaller)
    {
        _settingsEnvironment = settingsEnvironment ?? throw new ArgumentNullException(nameof(settingsEnvironment));
        _folderEnvironment = folderEnvironment;
        _serverCaller = serverCaller ?? throw new ArgumentNullException(nameof(serverCaller));
    }

    /// <summary>All fonts of the catalogue; empty when there is neither an answer nor a kept copy.</summary>
    public IEnumerable<GoogleFontModel> AllFonts => _fonts ??= GoogleFontModel.ParseCatalogue(readCatalogue());

    private FileInfo cacheFile =>
        new(Path.Combine((_settingsEnvironment.MiscSettingsFolderPath ?? _folderEnvironment?.FolderStorageManager.MiscSettingsFolderPath)!.FullName, CacheFileName));

    private string? readCatalogue()
    {
        var file = cacheFile;
        if (file.Exists && DateTime.Now - file.LastWriteTime < MaxCacheAge) return File.ReadAllText(file.FullName);

        try
        {
            var answer = _serverCaller.CallServer(new[] { Tuple.Create("cmd", (object)"getWebFontsJson") }, true);
            var content = answer?.FirstOrDefault(a => string.Equals(a.Item1, "content", StringComparison.OrdinalIgnoreCase))?.Item2 as string;
            if (!string.IsNullOrWhiteSpace(content))
            {
                Directory.CreateDirectory(file.DirectoryName!);
                File.WriteAllText(file.FullName, content);
                return content;
            }
        }
        catch (Exception x) when (x is not OutOfMemoryException)
        {
            LogCentral.SafeLogWarn(x, "Der Webfont-Katalog konnte nicht vom Server geladen werden.");
        }

        return file.Exists ? File.ReadAllText(file.FullName) : null;
    }
}
