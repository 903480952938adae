/*
 * Fits an image into a width-by-height box by scaling it until the box is covered and then cutting
 * a box-sized piece out of the result, centered or top-aligned. Images smaller than the box are
 * enlarged only when canEnlarge is set. The intermediate image is disposed, and the Bitmap cut out
 * of it is returned for the caller to own.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.BaseImaging;

namespace NorvoFen.ExtendedControls.Core.General
{
    internal static class LocalProducerImageScaler
    {
        public static Image ScaleAndCropImageBoundingBox(
            Image image,
            int width,
            int height,
            bool canEnlarge,
            bool alignTopWhenCropping = false,
            bool useColorManagement = false)
        {
            Image newImage;

            if (image.Width < width || image.Height < height)
            {
                if (canEnlarge)
                {
                    // Enlarging follows the width when the width is short, otherwise the height.
                    // For example, 50x40 into 100x100 gives 100x80, and the crop then yields
                    // 100x80, which is smaller than the box.
                    if (image.Width < width)
                    {
                        // The factor here is above 1, so the image gets larger; e.g.
                        // 50 wide for 100 gives 2.
                        float f1 = (float)width / image.Width;
                        newImage = new ZetaImagingScaler().ScaleImage(image,
                            Math.Min(width, (int)(image.Width * f1) + 1), (int)(image.Height * f1),
                            ZetaImagingFuncUsageInformation.Default, useColorManagement);
                    }
                    else
                    {
                        float f1 = (float)height / image.Height;
                        newImage = new ZetaImagingScaler().ScaleImage(image, (int)(image.Width * f1),
                            Math.Min(height, (int)(image.Height * f1) + 1),
                            ZetaImagingFuncUsageInformation.Default, useColorManagement);
                    }
                }
                else
                {
                    // The caller's own image goes on to cropping here and is disposed below, so
                    // the caller must not use it afterwards.
                    newImage = image;
                }
            }
            else
            {
                float f1 = (float)width / image.Width;
                float f2 = (float)height / image.Height;
                // Both factors are at most 1 here, and the larger one keeps both sides at least
                // the box size. For example, 400x300 into 100x100 gives f1 0.25 and f2 0.33, so
                // the image becomes 133x100 and the crop starts at x 16.
                if (f1 > f2)
                {
                    newImage = new ZetaImagingScaler().ScaleImage(image, Math.Min(width, (int)(image.Width * f1) + 1),
                        (int)(image.Height * f1), ZetaImagingFuncUsageInformation.Default,
                        useColorManagement);
                }
                else
                {
                    newImage = new ZetaImagingScaler().ScaleImage(image, (int)(image.Width * f2),
                        Math.Min(height, (int)(image.Height * f2) + 1), ZetaImagingFuncUsageInformation.Default,
                        useColorManagement);
                }
            }

            Rectangle cropArea;
            int xo = (newImage.Width - width) / 2;
            int yo = alignTopWhenCropping ? 0 : (newImage.Height - height) / 2;
            cropArea = new Rectangle(
                Math.Max(0, xo),
                Math.Max(0, yo),
                Math.Min(newImage.Width, width),
                Math.Min(newImage.Height, height));

            // The cast requires newImage to be a Bitmap; negative crop offsets were clamped to 0
            // above.
            Bitmap bmpCrop = ((Bitmap)newImage).Clone(
                cropArea,
                newImage.PixelFormat);

            newImage.Dispose();

            return bmpCrop;
        }
    }
}
