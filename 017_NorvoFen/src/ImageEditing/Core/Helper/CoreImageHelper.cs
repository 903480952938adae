using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.BaseImaging;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.ImageEditing.Core.Helper;

/// <summary>
/// Loading and saving of the images the editor works on (WebP included, through the loader).
/// </summary>
public static class CoreImageHelper
{
    public static Image LoadImage(string filePath, bool useEmbeddedColorManagement, PixelFormat pixelFormat)
    {
        using var image = new ZetaImagingLoaderSaver().LoadImage(new FileInfo(filePath), useEmbeddedColorManagement);
        return CloneEnsurePixelFormat(image, pixelFormat, false);
    }

    public static Image CloneEnsurePixelFormat(Image image, PixelFormat pixelFormat, bool disposeSource)
        => ImageHelper.CloneEnsurePixelFormat(image, pixelFormat, disposeSource);

    public static void SaveImage(Image image, string filePath) => new ZetaImagingLoaderSaver().SaveImage(new FileInfo(filePath), image);
}

public static class FileTypeHelper
{
    /// <summary>
    /// The web image extension to save a file of the given extension as: ".jpg" for JPEG, ".gif",
    /// ".webp" and ".svg" as they are, ".png" for everything else.
    /// </summary>
    public static string GetBestWebTypeForFileType(string? extension)
    {
        var ext = (extension ?? string.Empty).Trim().ToLowerInvariant();
        if (ext.Length > 0 && ext[0] != '.') ext = "." + ext;
        return ext switch
        {
            ".jpg" or ".jpeg" or ".jpe" or ".jfif" => ".jpg",
            ".gif" or ".webp" or ".svg" => ext,
            _ => ".png",
        };
    }
}
