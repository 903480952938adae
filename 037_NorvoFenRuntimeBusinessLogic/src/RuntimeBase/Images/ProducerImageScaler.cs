using System;
using System.Drawing;
using NorvoFen.BaseImaging;

namespace NorvoFen.RuntimeBase.Images
{
    /// <summary>
    /// Scales images for display (lies here, not in 034, because it scales through 017 BaseImaging).
    /// </summary>
    public static class ProducerImageScaler
    {
        /// <summary>
        /// Scales the image to cover width by height, then crops the centre (or the top) to at most that
        /// size. The caller's image is left alone; the result is a new image. Without usage information the
        /// default one is used.
        /// </summary>
        public static Image ScaleAndCropImageBoundingBox(
            Image image,
            int width,
            int height,
            bool canEnlarge,
            bool alignTopWhenCropping = false,
            ZetaImagingFuncUsageInformation information = null,
            bool useColorManagement = false)
        {
            information ??= ZetaImagingFuncUsageInformation.Default;

            // Both sides must reach the target: the larger factor is used; without enlarging, a smaller
            // image stays as it is and is only cropped.
            var factor = Math.Max((float)width / image.Width, (float)height / image.Height);
            if (factor > 1 && !canEnlarge)
            {
                factor = 1;
            }

            using var scaled = new ZetaImagingScaler().ScaleImage(image,
                Math.Max(1, (int)Math.Ceiling(image.Width * factor)),
                Math.Max(1, (int)Math.Ceiling(image.Height * factor)),
                information, useColorManagement);

            var xo = (scaled.Width - width) / 2;
            var yo = alignTopWhenCropping ? 0 : (scaled.Height - height) / 2;
            var cropArea = new Rectangle(
                Math.Max(0, xo),
                Math.Max(0, yo),
                Math.Min(scaled.Width, width),
                Math.Min(scaled.Height, height));

            return new Bitmap(scaled).Clone(cropArea, scaled.PixelFormat);
        }
    }
}
