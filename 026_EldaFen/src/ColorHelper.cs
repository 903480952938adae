/*
 * Extension and static helpers for System.Drawing colors. They provide transparency and emptiness
 * tests that compare ARGB channels as well as identity, a luminance-weighted gray conversion and a
 * comparison for sorting. The nullable overloads repeat the plain ones, with null counting as
 * empty but not as transparent.
 */
using System.Drawing;

namespace EldaFen
{
    public static class ColorHelper
    {
        /// <summary>
        /// Gets whether the color is transparent
        /// </summary>
        public static bool IsTransparent(this Color color)
        {
            // Color equality alone would miss a color rebuilt from the same channels, so the
            // channels are compared too: any color with alpha 0 and red, green and blue at 255
            // counts as transparent.
            return color == Color.Transparent
                   || (color.A == Color.Transparent.A
                       && color.R == Color.Transparent.R
                       && color.G == Color.Transparent.G
                       && color.B == Color.Transparent.B);
        }

        public static bool IsTransparent(this Color? color)
        {
            return color != null
                   && (color == Color.Transparent
                       || (color.Value.A == Color.Transparent.A
                           && color.Value.R == Color.Transparent.R
                           && color.Value.G == Color.Transparent.G
                           && color.Value.B == Color.Transparent.B));
        }

        /// <summary>
        /// Gets whether the color is empty
        /// </summary>
        public static bool IsEmpty(this Color color)
        {
            // Here color.IsEmpty is the Color property, not this extension. The channel test also
            // makes any all-zero ARGB value, such as Color.FromArgb(0, 0, 0, 0), count as empty.
            return color == Color.Empty || color.IsEmpty
                                        || (color.A == Color.Empty.A
                                            && color.R == Color.Empty.R
                                            && color.G == Color.Empty.G
                                            && color.B == Color.Empty.B);
        }

        public static bool IsEmpty(this Color? color)
        {
            // A null color counts as empty.
            return color == null || color == Color.Empty || color.Value.IsEmpty
                   || (color.Value.A == Color.Empty.A
                       && color.Value.R == Color.Empty.R
                       && color.Value.G == Color.Empty.G
                       && color.Value.B == Color.Empty.B);
        }

        /// <summary>
        /// Makes the color a gray-scale color
        /// </summary>
        public static Color MakeGrayScale(Color color)
        {
            // The weights sum to 1.0, so the result stays within 0 to 255. Pure red (255, 0, 0)
            // gives 76.5, which is truncated to 76.
            var grayScale = (int)((color.R * 0.3) + (color.G * 0.59)
                                                  + (color.B * 0.11));

            // The input alpha is dropped and the gray result is always opaque.
            return Color.FromArgb(grayScale, grayScale, grayScale);
        }

        /// <summary>
        /// Orders by alpha, then hue, saturation and brightness, and has the shape of a
        /// Comparison&lt;Color&gt; for sorting lists.
        /// </summary>
        public static int ColorSortingComparison(Color color1, Color color2)
        {
            if (color1 == color2 || color1.Equals(color2))
            {
                return 0;
            }

            if (color1.A < color2.A)
            {
                return -1;
            }

            if (color1.A > color2.A)
            {
                return 1;
            }

            if (color1.GetHue() < color2.GetHue())
            {
                return -1;
            }

            if (color1.GetHue() > color2.GetHue())
            {
                return 1;
            }

            if (color1.GetSaturation() < color2.GetSaturation())
            {
                return -1;
            }

            if (color1.GetSaturation() > color2.GetSaturation())
            {
                return 1;
            }

            if (color1.GetBrightness() < color2.GetBrightness())
            {
                return -1;
            }

            if (color1.GetBrightness() > color2.GetBrightness())
            {
                return 1;
            }

            // Colors equal in all four measures compare as 0 even when Equals is false.
            return 0; // nothing
        }
    }
}
