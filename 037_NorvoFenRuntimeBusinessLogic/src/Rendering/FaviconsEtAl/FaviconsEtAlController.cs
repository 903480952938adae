using System.Globalization;
using NorvoFen.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.FaviconsEtAl;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FaviconsEtAl;

/// <summary>
/// Writes the favicons of a website into the output (favicon.ico with 16..512 pixels and the
/// touch icons), made by 019 NorvoFen.FaviconsEtAl from the source image that
/// <see cref="FaviconsEtAlHelper"/> imported. A build writes them when the source was imported
/// after the last build that wrote them, or when favicon.ico is missing in the output. Dynamic
/// settings "FaviconsEtAl.LatestImportDate", "FaviconsEtAl.LatestBuildDate" (ISO "o", UTC) and
/// "FaviconsEtAl.DidEverSetNewFavicons".
/// </summary>
public sealed class FaviconsEtAlController
{
    public const string FaviconFileName = @"favicon.ico";
    private const string LatestImportDateKey = @"FaviconsEtAl.LatestImportDate";
    private const string LatestBuildDateKey = @"FaviconsEtAl.LatestBuildDate";
    private const string DidEverSetNewFaviconsKey = @"FaviconsEtAl.DidEverSetNewFavicons";

    /// <summary>The touch icons: file name and edge length.</summary>
    private static readonly (string FileName, int Size)[] touchIcons =
    {
        (@"apple-touch-icon.png", 180),
        (@"android-chrome-192x192.png", 192),
        (@"android-chrome-512x512.png", 512),
    };

    private readonly WebProject _webProject;

    public FaviconsEtAlController(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public bool DidEverSetNewFavicons
    {
        get => _webProject.SettingsDynamic.RetrieveValue(DidEverSetNewFaviconsKey, null) is { } v &&
               (v is true || string.Equals(v.ToString(), "true", StringComparison.OrdinalIgnoreCase));
        set => _webProject.SettingsDynamic.PersistValue(DidEverSetNewFaviconsKey, value ? "true" : null);
    }

    public DateTime? LatestImportDate
    {
        get => readDate(LatestImportDateKey);
        set => _webProject.SettingsDynamic.PersistValue(LatestImportDateKey,
            value?.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
    }

    public bool NeedGenerateFaviconsEtAl
    {
        get
        {
            if (new FaviconsEtAlHelper(_webProject).GetSourceImageFilePath() == null) return false;
            var built = readDate(LatestBuildDateKey);
            return built == null || LatestImportDate > built ||
                   !File.Exists(Path.Combine(_webProject.SettingsOutput.GetOutputBaseFolder().FullName, FaviconFileName));
        }
    }

    /// <summary>Writes the favicons into <paramref name="outputFolder"/> when needed; the relative paths written.</summary>
    public IReadOnlyList<string> Process(DirectoryInfo outputFolder)
    {
        var written = new List<string>();
        var helper = new FaviconsEtAlHelper(_webProject);
        var source = helper.GetSourceImageFilePath();
        if (source == null) return written;
        var built = readDate(LatestBuildDateKey);
        if (built != null && !(LatestImportDate > built) && File.Exists(Path.Combine(outputFolder.FullName, FaviconFileName))) return written;

        var ico = new FaviconConvertManager().Convert(new FaviconConvertInformation
        {
            SourceFilePath = source,
            DestinationFolderPath = outputFolder.FullName,
            DestinationFileName = FaviconFileName,
            Alternative32x32PngFilePath = helper.GetAlt32x32SourcePngImageFilePath(),
        });
        if (ico.DestinationExists) written.Add(FaviconFileName);

        foreach (var (fileName, size) in touchIcons)
        {
            var touch = new TouchIconConvertManager().Convert(new TouchIconConvertInformation
            {
                SourceFilePath = source,
                DestinationFolderPath = outputFolder.FullName,
                DestinationFileName = fileName,
                Size = size,
                ForcePng = true,
            });
            if (touch.DestinationExists) written.Add(fileName);
        }

        _webProject.SettingsDynamic.PersistValue(LatestBuildDateKey, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
        _webProject.SettingsDynamic.Flush();
        return written;
    }

    private DateTime? readDate(string key) =>
        _webProject.SettingsDynamic.RetrieveValue(key, null) switch
        {
            DateTime d => d.ToUniversalTime(),
            string s when DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var d) => d.ToUniversalTime(),
            _ => null,
        };
}
