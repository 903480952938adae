// Stands in for the product maker's backend server: the stored layouts, widgets, article groups,
// project templates, add-on modules and packaging folders, read from the data folder.
namespace NorvoFenBackend;

/// <summary>
/// One kind of downloadable element: <c>&lt;data folder&gt;/&lt;kind&gt;/&lt;id&gt;/&lt;version&gt;.zip</c>.
/// The highest version of an element is the one handed out.
/// </summary>
internal sealed class ElementStore
{
    private readonly string _folderPath;

    public ElementStore(string dataFolder, string kind)
    {
        _folderPath = Path.Combine(dataFolder, kind);
    }

    /// <summary>
    /// The ids of all elements that have at least one version, sorted.
    /// </summary>
    public IEnumerable<string> Ids =>
        Directory.Exists(_folderPath)
            ? Directory.GetDirectories(_folderPath)
                .Where(d => Directory.GetFiles(d, "*.zip").Length > 0)
                .Select(Path.GetFileName)
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)!
            : [];

    /// <summary>
    /// The newest version of an element, or null when the store has none under that id.
    /// </summary>
    public StoredElement? Newest(string? id)
    {
        if (string.IsNullOrWhiteSpace(id) || id.IndexOfAny(['/', '\\']) >= 0 || id is "." or "..") return null;

        var folder = Path.Combine(_folderPath, id);
        if (!Directory.Exists(folder)) return null;

        return Directory.GetFiles(folder, "*.zip")
            .Select(f => new StoredElement(Path.GetFileName(folder), Path.GetFileNameWithoutExtension(f), f))
            .OrderByDescending(e => e.Version, VersionComparer.Instance)
            .FirstOrDefault();
    }
}

internal sealed record StoredElement(string Id, string Version, string FilePath)
{
    public byte[] ReadContent() => File.ReadAllBytes(FilePath);

    public DateTime LastWriteTimeUtc => File.GetLastWriteTimeUtc(FilePath);
}

/// <summary>
/// Compares version texts numerically ("1.10" after "1.9"); texts that are no version numbers
/// compare as text. No version (null or empty) is older than any.
/// </summary>
internal sealed class VersionComparer : IComparer<string?>
{
    public static readonly VersionComparer Instance = new();

    public int Compare(string? x, string? y)
    {
        if (string.IsNullOrWhiteSpace(x)) return string.IsNullOrWhiteSpace(y) ? 0 : -1;
        if (string.IsNullOrWhiteSpace(y)) return 1;

        var xs = x.Trim().Split('.');
        var ys = y.Trim().Split('.');
        if (xs.Concat(ys).All(p => long.TryParse(p, out _)))
        {
            for (var i = 0; i < Math.Max(xs.Length, ys.Length); i++)
            {
                var c = (i < xs.Length ? long.Parse(xs[i]) : 0).CompareTo(i < ys.Length ? long.Parse(ys[i]) : 0);
                if (c != 0) return c;
            }

            return 0;
        }

        return string.Compare(x.Trim(), y.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}
