using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;
using NorvoFen.ImageEditing.Core.Store;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.ImageEditing.Core.ImageOperations;

public sealed class CropImageOperation(StoreController? storeController) : BaseImageOperation(storeController)
{
    public enum CropType
    {
        /// <summary>The part of the rectangle that lies on the image.</summary>
        AsRectangle = 0,
        Rectangle = AsRectangle,

        /// <summary>The ellipse in the rectangle; the corners become transparent.</summary>
        AsEllipse = 1,
        Ellipse = AsEllipse,

        /// <summary>The whole rectangle; where it lies outside the image it is transparent.</summary>
        AlphaTransparentWithCropRectangle = 2,
    }

    public Image? Crop(Image? image, Rectangle rectangle, CropType cropType, ImageOperationApplyStoreBehaviour behaviour)
    {
        if (image == null) return null;

        var result = crop(image, rectangle, cropType);
        Store(NewInformation()
            .SetValue("x", rectangle.X).SetValue("y", rectangle.Y)
            .SetValue("width", rectangle.Width).SetValue("height", rectangle.Height)
            .SetValue("cropType", (int)cropType), behaviour);
        return result;
    }

    public static Rectangle ReadRectangle(ImageOperationStoreInformation? information)
        => information == null
            ? Rectangle.Empty
            : new Rectangle(information.GetInt32("x"), information.GetInt32("y"), information.GetInt32("width"), information.GetInt32("height"));

    public static CropType ReadCropType(ImageOperationStoreInformation? information)
        => (CropType)(information?.GetInt32("cropType") ?? 0);

    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement)
        => crop(image, ReadRectangle(information), ReadCropType(information));

    private static Image crop(Image image, Rectangle rectangle, CropType cropType)
    {
        if (cropType != CropType.AlphaTransparentWithCropRectangle)
        {
            rectangle.Intersect(new Rectangle(Point.Empty, image.Size));
        }

        if (rectangle.Width <= 0 || rectangle.Height <= 0) return (Image)image.Clone();

        var result = new Bitmap(rectangle.Width, rectangle.Height, PixelFormat.Format32bppArgb);
        if (image.HorizontalResolution > 0 && image.VerticalResolution > 0) result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
        using var graphics = Graphics.FromImage(result);
        graphics.CompositingQuality = CompositingQuality.HighQuality;
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        if (cropType == CropType.AsEllipse)
        {
            using var path = new GraphicsPath();
            path.AddEllipse(0, 0, rectangle.Width, rectangle.Height);
            graphics.SetClip(path);
        }

        graphics.DrawImage(image, new Rectangle(0, 0, rectangle.Width, rectangle.Height), rectangle, GraphicsUnit.Pixel);
        return result;
    }
}

public sealed class CropZoomImageOperation(StoreController? storeController) : BaseImageOperation(storeController)
{
    /// <summary>
    /// Zooms the image by the factor and cuts a frame of cropSize in which the zoomed image lies at
    /// offset. wantPng tells that the frame has transparent parts (the image does not cover it).
    /// </summary>
    public Image? CropZoom(ref bool wantPng, Image? image, float zoomFactor, Size cropSize, Point offset, ImageOperationApplyStoreBehaviour behaviour, bool useEmbeddedColorManagement)
    {
        if (image == null) return null;

        var result = ImageZoomCropOperationController.ZoomCropImage(new ImageZoomCropOperationInformation
        {
            InMemoryContentImage = image,
            InMemoryImageZoomFactor = zoomFactor,
            InMemoryCropSize = cropSize,
            InMemoryImageToCropRectOffset = offset,
        }, useEmbeddedColorManagement);
        wantPng = wantPng || result.WantPng;
        Store(information(zoomFactor, cropSize, offset), behaviour);
        return result.Image;
    }

    internal static ImageOperationStoreInformation information(float zoomFactor, Size cropSize, Point offset)
        => new ImageOperationStoreInformation { OperationName = ImageOperationFactory.GetName(typeof(CropZoomImageOperation)) }
            .SetValue("zoomFactor", zoomFactor)
            .SetValue("cropWidth", cropSize.Width).SetValue("cropHeight", cropSize.Height)
            .SetValue("offsetX", offset.X).SetValue("offsetY", offset.Y);

    public static Size ReadInMemoryCropSize(ImageOperationStoreInformation? information)
        => information == null ? Size.Empty : new Size(information.GetInt32("cropWidth"), information.GetInt32("cropHeight"));

    /// <summary>
    /// 0 when nothing is stored.
    /// </summary>
    public static float ReadInMemoryImageZoomFactor(ImageOperationStoreInformation? information)
        => information?.GetSingle("zoomFactor") ?? 0f;

    public static Point ReadInMemoryImageToCropRectOffset(ImageOperationStoreInformation? information)
        => information == null ? Point.Empty : new Point(information.GetInt32("offsetX"), information.GetInt32("offsetY"));

    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement)
    {
        var wantPng = false;
        return CropZoom(ref wantPng, image, ReadInMemoryImageZoomFactor(information), ReadInMemoryCropSize(information), ReadInMemoryImageToCropRectOffset(information), ImageOperationApplyStoreBehaviour.Replace, useEmbeddedColorManagement);
    }
}

public sealed class RotateImageOperation(StoreController? storeController) : BaseImageOperation(storeController)
{
    public sealed class RotateInfo
    {
        public string Name { get; init; } = string.Empty;

        public int Degrees { get; init; }
    }

    public static RotateInfo[] GetRotateInfos() =>
    [
        new() { Name = "Nicht drehen", Degrees = 0 },
        new() { Name = "90° nach rechts", Degrees = 90 },
        new() { Name = "180°", Degrees = 180 },
        new() { Name = "90° nach links", Degrees = 270 },
    ];

    /// <summary>
    /// Rotates clockwise by the degrees (any value; e.g. -90 is 270). Right angles turn the pixels
    /// exactly; other angles draw the image on a larger transparent canvas.
    /// </summary>
    public Image? Rotate(Image? image, int degrees, ImageOperationApplyStoreBehaviour behaviour)
    {
        if (image == null) return null;

        degrees = normalize(degrees);
        var result = rotate(image, degrees);
        Store(NewInformation().SetValue("degrees", degrees), behaviour);
        return result;
    }

    public static int ReadDegrees(ImageOperationStoreInformation? information) => normalize(information?.GetInt32("degrees") ?? 0);

    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement)
        => rotate(image, ReadDegrees(information));

    private static int normalize(int degrees) => ((degrees % 360) + 360) % 360;

    private static Image rotate(Image image, int degrees)
    {
        var flip = degrees switch
        {
            0 => RotateFlipType.RotateNoneFlipNone,
            90 => RotateFlipType.Rotate90FlipNone,
            180 => RotateFlipType.Rotate180FlipNone,
            270 => RotateFlipType.Rotate270FlipNone,
            _ => (RotateFlipType?)null,
        };
        if (flip is { } rotateFlip)
        {
            var copy = (Image)image.Clone();
            copy.RotateFlip(rotateFlip);
            return copy;
        }

        var radians = degrees * Math.PI / 180;
        var width = (int)Math.Ceiling(Math.Abs(image.Width * Math.Cos(radians)) + Math.Abs(image.Height * Math.Sin(radians)));
        var height = (int)Math.Ceiling(Math.Abs(image.Width * Math.Sin(radians)) + Math.Abs(image.Height * Math.Cos(radians)));
        var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using var graphics = Graphics.FromImage(result);
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.TranslateTransform(width / 2f, height / 2f);
        graphics.RotateTransform(degrees);
        graphics.DrawImage(image, -image.Width / 2f, -image.Height / 2f, image.Width, image.Height);
        return result;
    }
}

public sealed class SharpenImageOperation(StoreController? storeController) : BaseImageOperation(storeController)
{
    /// <summary>
    /// Sharpens with a 3×3 kernel whose strength grows with the factor (0 = unchanged, 100 = the
    /// full Laplacian sharpen).
    /// </summary>
    public Image? Sharpen(Image? image, int factor, ImageOperationApplyStoreBehaviour behaviour)
    {
        if (image == null) return null;

        var result = sharpen(image, factor);
        Store(NewInformation().SetValue("factor", factor), behaviour);
        return result;
    }

    public static int ReadFactor(ImageOperationStoreInformation? information) => information?.GetInt32("factor") ?? 0;

    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement)
        => sharpen(image, ReadFactor(information));

    private static Image sharpen(Image image, int factor)
    {
        var result = ImageHelper.CloneEnsurePixelFormat(image, PixelFormat.Format32bppArgb, false);
        if (factor <= 0) return result;

        var strength = factor / 100.0;
        var rectangle = new Rectangle(0, 0, result.Width, result.Height);
        var data = result.LockBits(rectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
        try
        {
            var stride = data.Stride;
            var source = new byte[stride * result.Height];
            Marshal.Copy(data.Scan0, source, 0, source.Length);
            var target = (byte[])source.Clone();
            for (var y = 1; y < result.Height - 1; y++)
            for (var x = 1; x < result.Width - 1; x++)
            for (var channel = 0; channel < 3; channel++)
            {
                var i = y * stride + x * 4 + channel;
                var neighbours = source[i - 4] + source[i + 4] + source[i - stride] + source[i + stride];
                var value = source[i] * (1 + 4 * strength) - neighbours * strength;
                target[i] = (byte)Math.Max(0, Math.Min(255, (int)Math.Round(value)));
            }

            Marshal.Copy(target, 0, data.Scan0, target.Length);
        }
        finally
        {
            result.UnlockBits(data);
        }

        return result;
    }
}

public sealed class FocusPointImageOperation(StoreController? storeController) : BaseImageOperation(storeController)
{
    /// <summary>
    /// Stores the focus point (percent of width and height); the image itself stays as it is.
    /// </summary>
    public Image SetFocusPoint(Image image, PointF percentage, ImageOperationApplyStoreBehaviour behaviour)
    {
        ArgumentNullException.ThrowIfNull(image);

        Store(NewInformation().SetValue("x", percentage.X).SetValue("y", percentage.Y), behaviour);
        return (Image)image.Clone();
    }

    /// <summary>
    /// The centre (50 %, 50 %) when nothing is stored.
    /// </summary>
    public static PointF ReadInMemoryFocusPointPercentage(ImageOperationStoreInformation? information)
        => information == null ? new PointF(50f, 50f) : new PointF(information.GetSingle("x", 50f), information.GetSingle("y", 50f));

    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement)
        => (Image)image.Clone();
}

public sealed class ResizeImageOperation(StoreController? storeController = null) : BaseImageOperation(storeController)
{
    public Image? Resize(Image? image, int width, int height, ImageOperationApplyStoreBehaviour behaviour, bool useEmbeddedColorManagement)
    {
        if (image == null) return null;

        var result = ImageScaler.ScaleImage(image, width, height);
        Store(NewInformation().SetValue("width", width).SetValue("height", height), behaviour);
        return result;
    }

    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement)
        => ImageScaler.ScaleImage(image, information.GetInt32("width", image.Width), information.GetInt32("height", image.Height));
}

/// <summary>
/// Filter operation kind of the editor's tabs; nothing applies it, so replaying keeps the image.
/// </summary>
public sealed class FilterImageOperation(StoreController? storeController) : BaseImageOperation(storeController)
{
    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement) => image;
}

/// <summary>
/// Frame operation kind of the editor's tabs; nothing applies it, so replaying keeps the image.
/// </summary>
public sealed class FrameImageOperation(StoreController? storeController) : BaseImageOperation(storeController)
{
    internal override Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement) => image;
}
