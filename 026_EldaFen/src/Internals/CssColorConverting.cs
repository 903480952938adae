/*
 * Converts colors both ways with CSS text. One overload parses text through the Alba.CsCss loader,
 * and the other formats a color as "transparent", "#RRGGBB" or "rgba(...)". A failed or empty
 * parse gives Color.Empty.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Alba.CsCss.Style;

namespace EldaFen.Internals
{
    internal static class CssColorConverting
    {
        public static Color LazyConvertColor(string cssColor)
        {
            if (String.IsNullOrWhiteSpace(cssColor))
            {
                return Color.Empty;
            }

            // Wrapping the value in a rule lets the sheet parser read a lone color value. Single
            // throws if the parsed sheet holds no rule or more than one.
            var documentContent = ".dummy { color: " + cssColor + " }";
            var ruleRange = new CssLoader()
                .ParseSheet(documentContent,
                            new Uri("http://example.com/sheet.css"),
                            new Uri("http://example.com/"));
            var rule = ruleRange.StyleRules;
            var dec = rule.Single().Declaration;

            if (dec == null)
            {
                return Color.Empty;
            }
            var value = dec.Color;

            // is there no color name/value?
            if (value.GetField("mValue") == null)
            {
                return Color.Empty;
            }

            var col = value.CalculatedColor;

            // Any zero alpha collapses to Color.Transparent, and the red, green and blue channels
            // are dropped.
            if (col.A > 0)
            {
                return Color.FromArgb((int)col.A, (int)col.R, (int)col.G, (int)col.B);
            }

            return Color.Transparent;
        }

        /// <summary>
        /// Convert a deeply specified color to an html-color state string
        /// </summary>
        public static string LazyConvertColor(Color color)
        {
            // Color.Empty is written as "transparent" here; ConvertColorToHtmlColor catches it
            // earlier and returns null.
            if (color == Color.Empty || color == Color.Transparent)
            {
                return "transparent";
            }

            if (color.A >= 255)
            {

                // Alpha is a byte, so this means fully opaque; (255, 128, 0) gives "#FF8000".
                return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
            }

            // For example, alpha 128 gives 0.50196, which rounds to 0.5 and yields "rgba(255, 0,
            // 0, 0.5)". The invariant culture keeps the decimal separator a period.
            var alpha = color.A / 255.0f;
            return string.Format(CultureInfo.InvariantCulture,
                                 "rgba({0}, {1}, {2}, {3})",
                                 color.R, color.G, color.B,
                                 Math.Round(alpha, 2));

        }
    }
}
