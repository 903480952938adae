namespace NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;

/// <summary>
/// A file of a layout or variant (in its images/ folder, see <c>AssetsFolderPath</c>) that a configuration item names.
/// The item's value is the file's name, as the logo's is (<see cref="Logo.LayoutLogoController"/>).
/// </summary>
public class LayoutStockFile
{
    public LayoutStockFile(FileInfo filePath)
    {
        FilePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
    }

    public FileInfo FilePath { get; }

    public string FileName => FilePath.Name;

    /// <summary>What a configuration item holds to name the file.</summary>
    public string RelativeFilePath => FilePath.Name;

    /// <summary>The file name an item's value names (a value with folders: its last part); null for none.</summary>
    public static string? ParseFileNameFromRelativeFilePath(string? relativeFilePath)
    {
        var name = relativeFilePath?.Replace('\\', '/').Split('/').LastOrDefault()?.Trim();
        return string.IsNullOrEmpty(name) ? null : name;
    }
}
