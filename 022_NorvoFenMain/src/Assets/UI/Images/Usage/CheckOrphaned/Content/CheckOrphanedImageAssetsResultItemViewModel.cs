/*
 * Holds one found image asset for the results grid. Raw file values (FileSize, FileChangeDate,
 * PixelDimensions) drive the grid columns, and their preformatted strings are what the cells show.
 * The grid uses ImageAssetId as its row key.
 */
using System.Drawing;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;

public sealed class CheckOrphanedImageAssetsResultItemViewModel
{
    public int ImageAssetId { get; init; }
    
    public int CategoryId { get; init; }
    

    public string CategoryName { get; init; }
    

    public string Name { get; init; }
    

    public string FilePath { get; set; }
    

    public long FileSize { get; set; }
    

    public string PrintableFileSize { get; init; }
    

    public DateTime FileChangeDate { get; set; }
    

    public string FormattedFileChangeDate { get; init; }
    

    public Size? PixelDimensions { get; init; }
    

    public string PixelDimensionsFormatted { get; init; }
    

    public string ImageUrl { get; init; }
}
