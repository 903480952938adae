/*
 * Draws small 9x9 circle bitmaps on the first request and caches them for the counting indicator
 * controls. Every public getter first calls checkCreateImages, which fills the static list and the
 * red, green and empty fields only while the list is empty. Later calls return the same cached
 * objects. The list also gets 41 gradient-coloured circles keyed 0 to 200, whose colours come from
 * makeColorHalf.
 */
using NorvoFen.RuntimeBase.Collections;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace NorvoFen.Main.Pages.Counting
{
    internal static class ColorGradientImagesController
    {
        private const int ImageSize = 9;

        private const int ColorSteps = 20;

        private static Image _imageRed;

        private static Image _imageGreen;

        private static Image _imageNone;

        private static readonly List<MyTuple<int, Image>> PercentageImages = new List<MyTuple<int, Image>>();

        public static Image GetImageRed()
        {
            checkCreateImages();

            return _imageRed;
        }

        public static Image GetImageGreen()
        {
            checkCreateImages();

            return _imageGreen;
        }
        public static Image GetImageNone()
        {
            checkCreateImages();

            return _imageNone;
        }

        private static void checkCreateImages()
        {
            // The list count is the only guard, so the three named images are built on the first
            // call together with the list and then reused.
            if (PercentageImages.Count <= 0)
            {
                for (var i = 0; i < 100; i += 5)
                {
                    // Keys run from 0 to 95 in steps of 5. For example, i = 25 gives value 128.
                    var color = makeColorHalf((int)(i * 5.12f));
                    var image = createImage(color);

                    PercentageImages.Add(new MyTuple<int, Image>(i, image));
                }

                // Keys run from 100 to 200 in steps of 5, with the value falling as i rises: key
                // 100 gets value 512 and key 200 gets value 0.
                for (var i = 0; i <= 100; i += 5)
                {
                    var l = (100 - i) * 5.12f;
                    var color = makeColorHalf((int)l);
                    var image = createImage(color);

                    PercentageImages.Add(new MyTuple<int, Image>(100 + i, image));
                }

                _imageRed = createImage(Color.Red);
                _imageGreen = createImage(Color.Green);
                _imageNone = createImage(Color.Transparent);
            }
        }

        private static Color makeColorHalf(int value)
        {
            double r;
            double g;
            // Below 255, red stays full and green grows with the square root. Value 128 gives
            // green = round(sqrt(128) * 16) = 181.
            if (value < 255)
            {
                r = 255;
                g = Math.Sqrt(value) * 16;
                g = Math.Round(g);
            }
            else
            {
                // From 255 up, green is full and red falls quadratically from 256. Value 512 gives
                // 256 - 257 * 257 / 255 = -3, which the clamp turns into 0.
                g = 255;
                value -= 255;
                r = 256f - value * value / 255f;
                r = Math.Round(r);
            }

            // The clamp keeps each channel in 0..255. Value 255, for example, gives red 256, which
            // becomes 255.
            var resultColor = Color.FromArgb(Math.Max(0, Math.Min(255, (int)r)), Math.Max(0, Math.Min(255, (int)g)), 0);
            return resultColor;
        }

        private static Image createImage(Color color)
        {
            var bitmap = new Bitmap(ImageSize, ImageSize, PixelFormat.Format32bppArgb);

            // For Transparent, drawing is skipped and the new bitmap stays blank at the same 9x9
            // size.
            if (color != Color.Transparent)
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var brush = new SolidBrush(color))
                {
                    graphics.FillEllipse(brush, new Rectangle(0, 0, ImageSize, ImageSize));
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                }
            }

            return bitmap;
        }

    }
}
