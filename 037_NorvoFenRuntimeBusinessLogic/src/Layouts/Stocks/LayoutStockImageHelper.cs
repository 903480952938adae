namespace NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;

public static class LayoutStockImageHelper
{
    /// <summary>The image's file name an item's value names (see <see cref="LayoutStockFile.ParseFileNameFromRelativeFilePath"/>).</summary>
    public static string? ParseFileNameFromRelativeFilePath(string? relativeFilePath) =>
        LayoutStockFile.ParseFileNameFromRelativeFilePath(relativeFilePath);
}
