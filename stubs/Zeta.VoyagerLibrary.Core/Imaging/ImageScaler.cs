// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageScaler of the maker's library (written
// from its callers): proportional reduction and scaling of images in high quality. Every result is
// a new image; the source stays with the caller.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Zeta.VoyagerLibrary.Core.Tools.Imaging;

public static class ImageScaler
{
    public static bool NeedReduceSizeProportionally(Image image, int maxWidth, int maxHeight)
        => image.Width > maxWidth || image.Height > maxHeight;

    public static bool NeedReduceSizeProportionallyX(Image image, int maxWidth) => image.Width > maxWidth;

    public static bool NeedReduceSizeProportionallyY(Image image, int maxHeight) => image.Height > maxHeight;

    /// <summary>
    /// Fits the image into maxWidth × maxHeight keeping its aspect ratio; an image that fits already
    /// keeps its size.
    /// </summary>
    public static Image ReduceSizeProportionally(Image image, int maxWidth, int maxHeight)
        => ScaleImage(image, CalculateNewSize(image.Size, new Size(maxWidth, maxHeight)));

    public static Image ReduceSizeProportionallyX(Image image, int maxWidth)
        => ScaleImage(image, CalculateNewSize(image.Size, new Size(maxWidth, int.MaxValue)));

    public static Image ReduceSizeProportionallyY(Image image, int maxHeight)
        => ScaleImage(image, CalculateNewSize(image.Size, new Size(int.MaxValue, maxHeight)));

    /// <summary>
    /// The largest size of the same aspect ratio within maxSize, never larger than size itself
    /// (each side at least 1). Example: 1000 × 500 within 400 × 400 gives 400 × 200.
    /// </summary>
    public static Size CalculateNewSize(Size size, Size maxSize) => CalculateNewSize(size, maxSize, false);

    /// <summary>
    /// As above; with allowEnlarge a smaller size grows to fill maxSize too (100 × 50 within
    /// 400 × 400 gives 400 × 200).
    /// </summary>
    public static Size CalculateNewSize(Size size, Size maxSize, bool allowEnlarge)
    {
        if (!allowEnlarge && size.Width <= maxSize.Width && size.Height <= maxSize.Height) return size;

        var factor = Math.Min(maxSize.Width / (double)size.Width, maxSize.Height / (double)size.Height);
        return new Size(Math.Max(1, (int)Math.Round(size.Width * factor)), Math.Max(1, (int)Math.Round(size.Height * factor)));
    }

    public static Image ScaleImage(Image image, int width, int height) => ScaleImage(image, new Size(width, height));

    public static Image ScaleImage(Image image, Size size)
    {
        var result = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
        // (libgdiplus gives 0 DPI for bitmaps made in memory; those keep the default.)
        if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) result.SetResolution(image.HorizontalResolution, image.VerticalResolution);

        using var graphics = Graphics.FromImage(result);
        graphics.CompositingQuality = CompositingQuality.HighQuality;
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

        // Tiling the edges keeps the border pixels from fading into the transparent outside.
        using var attributes = new ImageAttributes();
        attributes.SetWrapMode(WrapMode.TileFlipXY);
        graphics.DrawImage(image, new Rectangle(0, 0, result.Width, result.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        return result;
    }
}
