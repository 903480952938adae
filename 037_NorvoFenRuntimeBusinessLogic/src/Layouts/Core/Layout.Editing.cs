using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

public sealed partial class Layout
{
    public const string PreviewLargeImageFileName = @"preview-large.png";

    /// <summary>Where the layout's own files (images, logo) lie.</summary>
    public DirectoryInfo AssetsFolderPath => new(Path.Combine(BaseFolderPath.FullName, LayoutLogoController.ImagesFolderName));

    public FileInfo GetPreviewLargeImageFilePath() => new(Path.Combine(BaseFolderPath.FullName, PreviewLargeImageFileName));

    /// <summary>The folder of the layout editor's files: the layout's own "layout-editing" folder, else the program's.</summary>
    public DirectoryInfo GetLayoutEditingFolder(DirectoryInfo defaultLayoutEditingFolder)
    {
        var own = new DirectoryInfo(Path.Combine(BaseFolderPath.FullName, @"layout-editing"));
        return own.Exists ? own : defaultLayoutEditingFolder;
    }

    /// <summary>The colours the variant gives the layout's colour items (the editors offer them first).</summary>
    public Color[] GetColorSchemeOfAllUsedColors(LayoutVariant? variant) => variant?.GetUsedColors(this) ?? Array.Empty<Color>();
}

public sealed partial class Layout
{
    /// <summary>The layout's image an item's value names; null when the layout doesn't have it.</summary>
    public Stocks.LayoutStockImage? GetStockImageByRelativeFilePath(string? relativeFilePath) =>
        Stocks.LayoutStockImage.FromFolder(AssetsFolderPath, relativeFilePath);
}
