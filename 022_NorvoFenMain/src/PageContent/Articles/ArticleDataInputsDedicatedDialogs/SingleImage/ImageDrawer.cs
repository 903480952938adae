/*
 * Produces bordered copies of images, either in a bitmap of a fixed outer size with the image
 * centered, or in one sized to the image plus its border. An image too large for the space inside
 * the border is first shrunk proportionally by the imaging scaler into a temporary copy, which is
 * disposed after it has been drawn. The overloads without explicit colors use a 4-pixel border in
 * the skin's image editor header background color. Vertical border space is scaled by the image's
 * height-to-width ratio.
 */
using System;
using System.Drawing;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

internal static class ImageDrawer {
    private const int BorderWidth = 4;

    public static Image AddBorderWithExactImageDimensions(Image image, Size exactDimensions, bool useEmbeddedColorManagement) {
        var contentHeaderBackgroundColor = ProducerSkinManager.Instance.CurrentSkin.AssetManagementImagesAppearanceInfos.ImageEditorContentHeaderBackgroundColor;
        return AddBorderWithExactImageDimensions(
            image,
            exactDimensions,
            BorderWidth,
            contentHeaderBackgroundColor,
            useEmbeddedColorManagement);
    }

    public static Image AddBorderWithExactImageDimensions(Image image, Size exactDimensions, int borderWidth, Color borderColor, bool useEmbeddedColorManagement) {
        // This is the height-to-width ratio, and the vertical allowance is 2 × border × factor; a
        // 600x400 image (factor 0.667) with border 4 in a 300x200 target must fit within 292 wide
        // and 194 high after truncation.
        var factor = (double)image.Height / image.Width;

        if (image.Width > exactDimensions.Width - 2 * borderWidth
            || image.Height > exactDimensions.Height - 2 * borderWidth * factor) {
            // The scaled copy is disposed when this branch returns, after the border method has
            // already drawn it into a new bitmap.
            using var image2 = new ZetaImagingScaler().ReduceSizeProportionally(
                image,
                normalize(exactDimensions.Width - 2 * borderWidth),
                normalize((int)(exactDimensions.Height - 2 * borderWidth * factor)),
                ZetaImagingFuncUsageInformation.Default,
                useEmbeddedColorManagement);
            return doAddBorderWithExactImageDimensions(exactDimensions, image2, borderWidth, borderColor);
        }
        else {
            return doAddBorderWithExactImageDimensions(exactDimensions, image, borderWidth, borderColor);
        }
    }

    public static Image AddBorderWithMaxImageDimensions(Image image, Size maxDimensions, bool useEmbeddedColorManagement) {
        var contentHeaderBackgroundColor = ProducerSkinManager.Instance.CurrentSkin.AssetManagementImagesAppearanceInfos.ImageEditorContentHeaderBackgroundColor;
        // The original image's ratio is passed on, so the vertical border of the output uses it
        // even after scaling.
        double factor = (double)image.Height / image.Width;

        if (image.Width > maxDimensions.Width - 2 * BorderWidth
            || image.Height > maxDimensions.Height - 2 * BorderWidth * factor) {
            using var image2 = new ZetaImagingScaler().ReduceSizeProportionally(
                image,
                normalize(maxDimensions.Width - 2 * BorderWidth),
                normalize((int)(maxDimensions.Height - 2 * BorderWidth * factor)),
                ZetaImagingFuncUsageInformation.Default,
                useEmbeddedColorManagement);
            return doAddBorderWithMaxImageDimensions(image2, BorderWidth, contentHeaderBackgroundColor, factor);
        }
        else {
            return doAddBorderWithMaxImageDimensions(image, BorderWidth, contentHeaderBackgroundColor, factor);
        }
    }

    /// <summary>
    /// Clamps a target dimension to at least 1 so that small targets never ask the scaler for a
    /// zero or negative size; width 6 with border 4 gives -2, which becomes 1.
    /// </summary>
    private static int normalize(int dim) {
        return Math.Max(1, dim);
    }

    private static Image doAddBorderWithExactImageDimensions(Size exactDimensions, Image image, int borderWidth, Color borderColor) {
        var bitmap = new Bitmap(exactDimensions.Width, exactDimensions.Height);
        using (var graphics = Graphics.FromImage(bitmap)) {
            using var backgroundBrush = new SolidBrush(borderColor);
            using var borderPen = new Pen(borderColor, borderWidth);
            graphics.FillRectangle(backgroundBrush, 0, 0, bitmap.Width, bitmap.Height);
            // The image is drawn 1:1 in pixels at the integer-centered position; the source
            // rectangle covers the whole image, so nothing is stretched.
            graphics.DrawImage(image,
                new RectangleF((exactDimensions.Width - image.Width) / 2, (exactDimensions.Height - image.Height) / 2, image.Width, image.Height),
                new RectangleF(0, 0, image.Width, image.Height),
                GraphicsUnit.Pixel);
            // A pen stroke straddles its path, so insetting by half the border width keeps the
            // whole stroke inside the bitmap's outer edge.
            var rectangle = new Rectangle(
                borderWidth / 2,
                borderWidth / 2,
                bitmap.Width - borderWidth,
                bitmap.Height - borderWidth);
            graphics.DrawRectangle(borderPen, rectangle);
        }

        return bitmap;
    }

    private static Image doAddBorderWithMaxImageDimensions(Image image, int borderWidth, Color borderColor, double factor) {
        // For example, a 100x50 image (factor 0.5) with border 4 yields a 108x54 bitmap, with the
        // image drawn at (4, 2).
        var bitmap = new Bitmap(image.Width + 2 * borderWidth, (int)(image.Height + 2 * borderWidth * factor));
        using (var graphics = Graphics.FromImage(bitmap)) {
            using var backgroundBrush = new SolidBrush(borderColor);
            using var borderPen = new Pen(borderColor, borderWidth);
            graphics.FillRectangle(backgroundBrush, 0, 0, bitmap.Width, bitmap.Height);
            graphics.DrawImage(image,
                new RectangleF(borderWidth, (int)(borderWidth * factor), image.Width, image.Height),
                new RectangleF(0, 0, image.Width, image.Height),
                GraphicsUnit.Pixel);
            var rectangle = new Rectangle(
                borderWidth / 2,
                borderWidth / 2,
                bitmap.Width - borderWidth,
                bitmap.Height - borderWidth);
            graphics.DrawRectangle(borderPen, rectangle);
        }

        return bitmap;
    }
}
