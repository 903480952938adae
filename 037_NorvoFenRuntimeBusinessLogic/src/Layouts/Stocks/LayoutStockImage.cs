namespace NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;

/// <summary>An image of a layout or variant that a configuration item names (see <see cref="LayoutStockFile"/>).</summary>
public sealed class LayoutStockImage : LayoutStockFile
{
    public LayoutStockImage(FileInfo filePath)
        : base(filePath)
    {
    }

    /// <summary>The image of that name in the folder; null when it is not there.</summary>
    public static LayoutStockImage? FromFolder(DirectoryInfo folder, string? relativeFilePath)
    {
        var name = ParseFileNameFromRelativeFilePath(relativeFilePath);
        if (name == null) return null;
        var file = new FileInfo(Path.Combine(folder.FullName, name));
        return file.Exists ? new LayoutStockImage(file) : null;
    }
}
