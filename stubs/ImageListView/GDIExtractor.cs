// Stand-in for Manina.Windows.Forms.GDIExtractor and ImageListViewItemAdaptors.FileSystemAdaptor of the ImageListView
// library (written from its callers): thumbnails of image files through GDI+, optionally from the thumbnail embedded
// in the file's EXIF data and turned by its EXIF orientation.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Manina.Windows.Forms;

public class GDIExtractor
{
    private const int ExifOrientationTag = 0x0112;
    private const int ExifThumbnailDataTag = 0x501B;

    /// <summary>
    /// A thumbnail of the file that fits into size (keeping the aspect ratio); null when the file
    /// cannot be read. The embedded thumbnail is used with Always when the file has one, with Auto
    /// when it is at least as large as the requested size.
    /// </summary>
    public Image GetThumbnail(string filename, Size size, UseEmbeddedThumbnails useEmbeddedThumbnails, bool useExifOrientation)
    {
        if (string.IsNullOrEmpty(filename) || !File.Exists(filename) || size.Width <= 0 || size.Height <= 0) return null;
        try
        {
            using var source = Image.FromFile(filename);
            using var embedded = useEmbeddedThumbnails == UseEmbeddedThumbnails.Never ? null : readEmbedded(source);
            var useEmbedded = embedded != null && (useEmbeddedThumbnails == UseEmbeddedThumbnails.Always ||
                                                   (embedded.Width >= size.Width && embedded.Height >= size.Height));
            var image = useEmbedded ? embedded : source;
            var bounds = Utility.GetSizedImageBounds(image, new Rectangle(Point.Empty, size));
            var thumbnail = new Bitmap(image, Math.Max(1, bounds.Width), Math.Max(1, bounds.Height));
            if (useExifOrientation) rotateByOrientation(thumbnail, readOrientation(source));
            return thumbnail;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static Image readEmbedded(Image source)
    {
        if (Array.IndexOf(source.PropertyIdList, ExifThumbnailDataTag) < 0) return null;
        var data = source.GetPropertyItem(ExifThumbnailDataTag)?.Value;
        if (data == null || data.Length == 0) return null;
        using var stream = new MemoryStream(data);
        return new Bitmap(Image.FromStream(stream));
    }

    internal static int readOrientation(Image source)
    {
        if (Array.IndexOf(source.PropertyIdList, ExifOrientationTag) < 0) return 1;
        var value = source.GetPropertyItem(ExifOrientationTag)?.Value;
        return value == null || value.Length == 0 ? 1 : value[0];
    }

    /// <summary>Turns the image as the EXIF orientation (1-8) says.</summary>
    internal static void rotateByOrientation(Image image, int orientation)
    {
        var flip = orientation switch
        {
            2 => RotateFlipType.RotateNoneFlipX,
            3 => RotateFlipType.Rotate180FlipNone,
            4 => RotateFlipType.Rotate180FlipX,
            5 => RotateFlipType.Rotate90FlipX,
            6 => RotateFlipType.Rotate90FlipNone,
            7 => RotateFlipType.Rotate270FlipX,
            8 => RotateFlipType.Rotate270FlipNone,
            _ => RotateFlipType.RotateNoneFlipNone
        };
        if (flip != RotateFlipType.RotateNoneFlipNone) image.RotateFlip(flip);
    }
}

public static class ImageListViewItemAdaptors
{
    /// <summary>Reads the items' images from the file system (the item's key is its file path).</summary>
    public class FileSystemAdaptor : IDisposable
    {
        // Read by name through reflection by callers that check whether the adaptor was disposed.
        private bool disposed;

        private readonly GDIExtractor _extractor = new();

        /// <summary>The thumbnail of the file the key names; null once disposed or when it cannot be read.</summary>
        public virtual Image GetThumbnail(object key, Size size, UseEmbeddedThumbnails useEmbeddedThumbnails, bool useExifOrientation)
        {
            return disposed ? null : _extractor.GetThumbnail(key as string, size, useEmbeddedThumbnails, useExifOrientation);
        }

        public virtual void Dispose()
        {
            disposed = true;
        }
    }
}
