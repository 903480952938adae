using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

public sealed class ImageZoomCropOperationInformation
{
    public Image? InMemoryContentImage { get; set; }

    /// <summary>
    /// Size of the frame to cut.
    /// </summary>
    public Size InMemoryCropSize { get; set; }

    /// <summary>
    /// Position of the zoomed image relative to the frame (negative: the image starts left of or
    /// above the frame).
    /// </summary>
    public Point InMemoryImageToCropRectOffset { get; set; }

    /// <summary>
    /// Zoom of the image; 0 or less fits the image so that it covers the frame.
    /// </summary>
    public float InMemoryImageZoomFactor { get; set; }
}

public sealed class ImageZoomCropOperationResult
{
    public Image? Image { get; init; }

    /// <summary>
    /// True when parts of the frame are transparent, which only PNG keeps.
    /// </summary>
    public bool WantPng { get; init; }

    /// <summary>
    /// The crop-zoom as stored operation list (StoreController XML).
    /// </summary>
    public string? TransformationXml { get; init; }
}

public static class ImageZoomCropOperationController
{
    public static ImageZoomCropOperationResult ZoomCropImage(ImageZoomCropOperationInformation information, bool useEmbeddedColorManagement)
    {
        var image = information.InMemoryContentImage;
        if (image == null) return new ImageZoomCropOperationResult();

        var cropSize = information.InMemoryCropSize.Width > 0 && information.InMemoryCropSize.Height > 0 ? information.InMemoryCropSize : image.Size;
        var zoomFactor = information.InMemoryImageZoomFactor > 0
            ? information.InMemoryImageZoomFactor
            : Math.Max(cropSize.Width / (float)image.Width, cropSize.Height / (float)image.Height);
        var offset = information.InMemoryImageToCropRectOffset;

        using var zoomed = ImageZoomHelper.ZoomImage(image, zoomFactor, NorvoFen.BaseImaging.ZetaImagingZoomBorderProtection.None, Size.Empty);

        // The frame in the zoomed image's coordinates; parts outside the image stay transparent.
        var frame = new Rectangle(-offset.X, -offset.Y, cropSize.Width, cropSize.Height);
        var wantPng = !new Rectangle(Point.Empty, zoomed.Size).Contains(frame);

        var result = new Bitmap(cropSize.Width, cropSize.Height, PixelFormat.Format32bppArgb);
        if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
        using (var graphics = Graphics.FromImage(result))
        {
            graphics.DrawImage(zoomed, new Rectangle(offset.X, offset.Y, zoomed.Width, zoomed.Height), 0, 0, zoomed.Width, zoomed.Height, GraphicsUnit.Pixel);
        }

        return new ImageZoomCropOperationResult
        {
            Image = result,
            WantPng = wantPng,
            TransformationXml = StoreController.SerializeToXml([CropZoomImageOperation.information(zoomFactor, cropSize, offset)]),
        };
    }
}
