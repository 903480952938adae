using System.Drawing;
using System.Drawing.Drawing2D;
using NorvoFen.BaseImaging;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Logo;

/// <summary>
/// Crops a logo image to the target size as the crop stage of the logo settings shows it: the image
/// covers the target area (the surplus of one side can be panned), is enlarged by the zoom (1 to 4),
/// and the visible part is moved by the pan values (-100 to 100 percent of the room left on each axis,
/// 0 is the centre). The result is written to a new file in the temporary folder, in the format of the
/// source.
/// </summary>
public static class LayoutLogoImageCropController
{
    public static FileInfo CreateTemporaryCroppedImage(
        FileInfo sourceFilePath,
        int targetWidth,
        int targetHeight,
        decimal zoom,
        int panX,
        int panY,
        bool loadImagesWithColorProfile)
    {
        if (sourceFilePath == null) throw new ArgumentNullException(nameof(sourceFilePath));
        if (targetWidth <= 0 || targetHeight <= 0) throw new ArgumentException("Die Zielgröße muss positiv sein.");

        var loaderSaver = new ZetaImagingLoaderSaver();
        using var source = loaderSaver.LoadImage(sourceFilePath, loadImagesWithColorProfile);

        // The part of the source that covers the target area, made smaller by the zoom.
        var coverScale = Math.Max((double)targetWidth / source.Width, (double)targetHeight / source.Height);
        var scale = coverScale * (double)Math.Max(1m, zoom);
        var cropWidth = Math.Min(source.Width, targetWidth / scale);
        var cropHeight = Math.Min(source.Height, targetHeight / scale);

        var roomX = source.Width - cropWidth;
        var roomY = source.Height - cropHeight;
        var left = roomX / 2 * (1 + Math.Max(-100, Math.Min(100, panX)) / 100.0);
        var top = roomY / 2 * (1 + Math.Max(-100, Math.Min(100, panY)) / 100.0);

        using var target = new Bitmap(targetWidth, targetHeight);
        using (var graphics = Graphics.FromImage(target))
        {
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.DrawImage(
                source,
                new Rectangle(0, 0, targetWidth, targetHeight),
                new RectangleF((float)left, (float)top, (float)cropWidth, (float)cropHeight),
                GraphicsUnit.Pixel);
        }

        var temporaryFile = new FileInfo(ZspPathHelper.Combine(ZspPathHelper.GetTempDirectoryPath(), $"ZP-Logo-{Guid.NewGuid()}{sourceFilePath.Extension}"));
        return loaderSaver.SaveImage(temporaryFile, target);
    }
}
