using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public sealed partial class WebArticleStyle
{
    private BundleSourceInfo[]? _assets;

    /// <summary>The widget's script and style files, from widget.json "assets" (read once; none for a style not loaded from a file).</summary>
    public IReadOnlyList<BundleSourceInfo> Assets => _assets ??=
        LoadedFromJsonFilePath != null && File.Exists(LoadedFromJsonFilePath)
            ? BundleSourceInfo.FromJson(JObject.Parse(File.ReadAllText(LoadedFromJsonFilePath))["assets"], LoadedFromJsonFolderPath, Name)
            : Array.Empty<BundleSourceInfo>();
}
