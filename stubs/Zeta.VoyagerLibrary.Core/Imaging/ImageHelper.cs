// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper of the maker's library (written
// from its callers): loads images without locking their files (SVG rendered through SvgHelper),
// saves them in the format their file extension names, and reads their dimensions.
using System.Drawing;
using System.Drawing.Imaging;

namespace Zeta.VoyagerLibrary.Core.Tools.Imaging;

public static class ImageHelper
{
    public const long DefaultJpegQuality = 90L;

    public static Image LoadImage(string filePath, bool useEmbeddedColorManagement)
        => LoadImage(new FileInfo(filePath), useEmbeddedColorManagement, null);

    /// <summary>
    /// The image is read from a copy of the file in memory, so the file stays free to be changed or
    /// deleted while the image lives.
    /// </summary>
    public static Image LoadImage(FileInfo file, bool useEmbeddedColorManagement, SvgHelperRenderInformation? information = null)
    {
        if (SvgHelper.IsSvgImage(file)) return SvgHelper.RenderSvgToImage(file, information);

        var stream = new MemoryStream(File.ReadAllBytes(file.FullName));
        return Image.FromStream(stream, useEmbeddedColorManagement);
    }

    public static FileInfo SaveImage(this Image image, FileInfo file)
    {
        SaveImage(image, file.FullName, DefaultJpegQuality);
        file.Refresh();
        return file;
    }

    /// <summary>
    /// Saves in the format of the file extension (JPEG with the given quality, PNG, GIF, BMP, TIFF,
    /// ICO as PNG data; PNG for any other extension). Creates the folder.
    /// </summary>
    public static string SaveImage(this Image image, string filePath, long jpegQuality)
    {
        var folderPath = Path.GetDirectoryName(Path.GetFullPath(filePath));
        if (!string.IsNullOrEmpty(folderPath)) Directory.CreateDirectory(folderPath);

        var format = GetImageFormatFromFileExtension(filePath);
        if (format.Guid == ImageFormat.Jpeg.Guid)
        {
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using var parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, jpegQuality);
            image.Save(filePath, codec, parameters);
        }
        else
        {
            image.Save(filePath, format);
        }

        return filePath;
    }

    public static ImageFormat GetImageFormatFromFileExtension(string? filePath)
        => Path.GetExtension(filePath)?.ToLowerInvariant() switch
        {
            @".jpg" or @".jpeg" or @".jpe" or @".jfif" => ImageFormat.Jpeg,
            @".gif" => ImageFormat.Gif,
            @".bmp" => ImageFormat.Bmp,
            @".tif" or @".tiff" => ImageFormat.Tiff,
            _ => ImageFormat.Png,
        };

    /// <summary>
    /// Width and height of the image in the file, read without keeping the file open.
    /// </summary>
    public static Size GetImageDimensions(string filePath)
    {
        if (SvgHelper.IsSvgImage(filePath)) return SvgHelper.GetSvgDimensions(filePath);

        using var stream = new MemoryStream(File.ReadAllBytes(filePath));
        using var image = Image.FromStream(stream, false, false);
        return image.Size;
    }

    public static Size GetImageDimensions(this FileInfo file) => GetImageDimensions(file.FullName);

    public static string GetImageMimeType(string? filePath)
        => Path.GetExtension(filePath)?.ToLowerInvariant() switch
        {
            @".jpg" or @".jpeg" or @".jpe" or @".jfif" => @"image/jpeg",
            @".gif" => @"image/gif",
            @".bmp" => @"image/bmp",
            @".tif" or @".tiff" => @"image/tiff",
            @".svg" => @"image/svg+xml",
            @".webp" => @"image/webp",
            @".ico" => @"image/x-icon",
            _ => @"image/png",
        };

    /// <summary>
    /// The file's bytes as a data URL ("data:image/png;base64,...").
    /// </summary>
    public static string GetImageAsBase64(string filePath)
        => $"data:{GetImageMimeType(filePath)};base64,{Convert.ToBase64String(File.ReadAllBytes(filePath))}";

    /// <summary>
    /// The file extension (with dot) for the image's own format; ".png" for images made in memory.
    /// </summary>
    public static string SuggestFileExtension(this Image image)
    {
        var format = image.RawFormat.Guid;
        if (format == ImageFormat.Jpeg.Guid) return @".jpg";
        if (format == ImageFormat.Gif.Guid) return @".gif";
        if (format == ImageFormat.Bmp.Guid) return @".bmp";
        if (format == ImageFormat.Tiff.Guid) return @".tif";
        if (format == ImageFormat.Icon.Guid) return @".ico";
        return @".png";
    }

    public static bool IsWebPImageFilePath(string? filePath)
        => string.Equals(Path.GetExtension(filePath), @".webp", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// A copy of the image in the given pixel format (always a new image).
    /// </summary>
    public static Bitmap CloneEnsurePixelFormat(Image image, PixelFormat pixelFormat, bool disposeSource)
    {
        var result = new Bitmap(image.Width, image.Height, pixelFormat);
        if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
        using (var graphics = Graphics.FromImage(result))
        {
            graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
        }

        if (disposeSource) image.Dispose();
        return result;
    }
}
