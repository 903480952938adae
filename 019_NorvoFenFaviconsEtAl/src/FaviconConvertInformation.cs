/*
 * Inputs for one favicon conversion: paths, an optional output name, the sizes and bit depths to
 * render, and an optional 32x32 PNG replacement.
 */
namespace NorvoFen.FaviconsEtAl;

public sealed class FaviconConvertInformation
{
    public string SourceFilePath { get; set; }

    public string DestinationFolderPath { get; set; }

    /// <summary>
    /// Each read builds a new array, so these defaults never change.
    /// </summary>
    public static int[] CommonSizes => [32, 48, 96, 192, 256, 512];

    public static int[] CommonBitsPerPixel => [32];

    public int[] Sizes { get; set; } = CommonSizes;

    public int[] BitsPerPixel { get; set; } = CommonBitsPerPixel;

    public string Alternative32x32PngFilePath { get; set; }

    public string DestinationFileName { get; set; }

    public string BinaryWritableFolderPath { get; set; }
}
