using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>
/// One script or style file of a bundle: an entry of "assets" in widget.json (or layout.json), a path relative to the
/// folder of the widget (layout) that may hold wildcards ("js/*.js"); as a string or as { "name", "dependencies" }.
/// </summary>
public sealed class BundleSourceInfo
{
    /// <summary>The folder of the widget (layout) that <see cref="OriginalRelativeFilePath"/> is relative to.</summary>
    public string? BaseFolderPath { get; set; }

    /// <summary>The path as written, relative to <see cref="BaseFolderPath"/>, with "/" (wildcards allowed in the file name).</summary>
    public string? OriginalRelativeFilePath { get; set; }

    /// <summary>The name of the widget whose folder holds the file (null for a layout's file).</summary>
    public string? StyleName { get; set; }

    public BundleDependencies Dependencies { get; set; }

    /// <summary>Where the file lies in the output (preview) folder: "widgets/&lt;style name&gt;/&lt;path&gt;".</summary>
    public string RelativeOutputFilePath =>
        $"{OutputFolderName}/{StyleName}/{(OriginalRelativeFilePath ?? string.Empty).Replace('\\', '/').TrimStart('/')}";

    public const string OutputFolderName = @"widgets";

    public BundleSourceInfo Clone() => (BundleSourceInfo)MemberwiseClone();

    /// <summary>
    /// The files the path names: the one file for a plain path; for a wildcard the matching files of its folder
    /// (none when the folder is missing), in name order.
    /// </summary>
    public IEnumerable<FileInfo> GetExpandedSourceFilePaths()
    {
        var relative = (OriginalRelativeFilePath ?? string.Empty).Replace('\\', '/').TrimStart('/');
        var path = Path.Combine(BaseFolderPath ?? string.Empty, relative.Replace('/', Path.DirectorySeparatorChar));
        if (relative.IndexOfAny(new[] { '*', '?' }) < 0) return new[] { new FileInfo(path) };

        var folder = new DirectoryInfo(Path.GetDirectoryName(path)!);
        return folder.Exists
            ? folder.EnumerateFiles(Path.GetFileName(path)).OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToArray()
            : Array.Empty<FileInfo>();
    }

    /// <summary>The entries of an "assets" array of widget.json or layout.json.</summary>
    internal static BundleSourceInfo[] FromJson(JToken? assets, string? baseFolderPath, string? styleName) =>
        (assets as JArray ?? new JArray())
        .Select(a => a is JObject o
            ? new BundleSourceInfo
            {
                OriginalRelativeFilePath = (string?)o["name"],
                Dependencies = Enum.TryParse<BundleDependencies>((string?)o["dependencies"], true, out var d) ? d : BundleDependencies.None,
            }
            : new BundleSourceInfo { OriginalRelativeFilePath = a.Type == JTokenType.String ? (string?)a : null })
        .Where(b => !string.IsNullOrWhiteSpace(b.OriginalRelativeFilePath))
        .Select(b =>
        {
            b.BaseFolderPath = baseFolderPath;
            b.StyleName = styleName;
            return b;
        })
        .ToArray();

    /// <summary>Plain paths (e.g. the names of layout.json's "assets") as bundle files of <paramref name="baseFolderPath"/>.</summary>
    internal static BundleSourceInfo[] FromJsonAssets(IEnumerable<string?> names, string baseFolderPath) =>
        FromJson(new JArray(names.Where(n => n != null).Cast<object>().ToArray()), baseFolderPath, null);
}
