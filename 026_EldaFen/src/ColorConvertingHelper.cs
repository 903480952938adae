/*
 * Converts between System.Drawing colors and CSS color text through one lazily created shared
 * instance. Going out, a color is first checked for transparent and empty. It is then looked up in
 * a fixed table of seventeen CSS names, and otherwise handed to CssColorConverting for hex or rgba
 * text. Coming in, text goes through the inverse table and then a CSS parse, with null standing
 * for no color. Both tables are built once in the private constructor and are only read
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using EldaFen.Internals;

namespace EldaFen
{
    /// <summary>
    /// Handles color parsing and conversions from/to html-color string representations
    /// </summary>
    public sealed class ColorConvertingHelper
    {
        /// <summary>
        /// Instantiates the <see cref="ColorConvertingHelper"/> lazily
        /// </summary>
        private static readonly Lazy<ColorConvertingHelper> PrivateInstance = new(() =>
        {
            // Lazy<T> in its default mode runs this factory at most once, even under concurrent
            // first access, so every caller of Instance shares the same tables.
            return new ColorConvertingHelper();
        });

        /// <summary>
        /// Prevent instantiation
        /// </summary>
        private ColorConvertingHelper()
        {
            // Keys are lowercase and the dictionary uses the default case-sensitive comparer, so
            // "Red" misses here and ConvertHtmlColorToColor falls through to the CSS parser for
            // it.
            _knownColorNames = new Dictionary<string, Color>
            {
                ["aqua"] = Color.Aqua,
                ["black"] = Color.Black,
                ["blue"] = Color.Blue,
                ["fuchsia"] = Color.Fuchsia,
                ["gray"] = Color.Gray,
                ["green"] = Color.Green,
                ["lime"] = Color.Lime,
                ["maroon"] = Color.Maroon,
                ["navy"] = Color.Navy,
                ["olive"] = Color.Olive,
                ["orange"] = Color.Orange,
                ["purple"] = Color.Purple,
                ["red"] = Color.Red,
                ["silver"] = Color.Silver,
                ["teal"] = Color.Teal,
                ["white"] = Color.White,
                ["yellow"] = Color.Yellow
            };

            // The reverse table keys on Color equality, which also compares known-color identity,
            // so Color.Red matches but Color.FromArgb(255, 0, 0) does not and is written as
            // "#FF0000" instead.
            _knownColorValues = new Dictionary<Color, string>();

            foreach (var kVal in _knownColorNames)
            {
                // If two names ever mapped to equal colors, the one enumerated last would win
                // here.
                _knownColorValues[kVal.Value] = kVal.Key;
            }
        }

        /// <summary>
        /// Gets the singleton-instance of this helper
        /// </summary>
        public static ColorConvertingHelper Instance => PrivateInstance.Value;

        /// <summary>
        /// Lazily generate a html-valid (css) color text
        /// </summary>
        public string GetColorText(Color color)
        {
            // Empty colors count as named, so GetColorText(Color.Empty) takes this branch and
            // yields null.
            if (IsNamedHtmlColor(color))
            {
                return GetNamedHtmlColor(color);
            }

            return ConvertColorToHtmlColor(color);
        }

        /// <summary>
        /// Determine whether the given color has a known html-representation as a color-name
        /// </summary>
        public bool IsNamedHtmlColor(Color color)
        {
            // Transparent and empty have no table entries, so they are admitted here separately.
            return color.IsTransparent() ||
                   color.IsEmpty() ||
                   _knownColorValues.ContainsKey(color);
        }

        /// <summary>
        /// Gets the known html-named color of the given color, or null
        /// </summary>
        public string GetNamedHtmlColor(Color color)
        {
            // Transparent and empty are tested before the table lookup at the end, because neither
            // is a key there.
            if (color.IsTransparent())
            {
                return "transparent";
            }

            if (color.IsEmpty())
            {
                return null;
            }

            if (!IsNamedHtmlColor(color))
            {
                // Non-named colors fall back to hex or rgba text, so this method returns null only
                // for empty colors.
                return ConvertColorToHtmlColor(color);
            }

            return _knownColorValues[color];
        }

        /// <summary>
        /// Gets the html color from the given color object
        /// </summary>
        public string ConvertColorToHtmlColor(Color color)
        {
            // An empty color gives null here, even though CssColorConverting itself would render
            // Color.Empty as "transparent".
            if (color.IsEmpty())
            {
                return null;
            }

            if (color.IsTransparent())
            {
                return "transparent";
            }

            if (_knownColorValues.TryGetValue(color, out var htmlColor))
            {
                return htmlColor;
            }

            // Opaque colors become "#RRGGBB" and partly transparent ones "rgba(r, g, b, a)".
            return CssColorConverting.LazyConvertColor(color);
        }

        public Color? ConvertHtmlColorToColor(string htmlColor)
        {
            // Returns null for null or empty text, for text the parser cannot read, and for text
            // that yields no color value; otherwise it returns a color.
            if (String.IsNullOrEmpty(htmlColor))
            {
                return null;
            }

            // Only "transparent" is matched case-insensitively; table names must be lowercase.
            if (htmlColor.Equals("transparent", StringComparison.InvariantCultureIgnoreCase))
            {
                return Color.Transparent;
            }

            if (_knownColorNames.TryGetValue(htmlColor, out var color))
            {
                return color;
            }

            var foundColor = CssColorConverting.LazyConvertColor(htmlColor);

            // The parser signals failure with Color.Empty, which is mapped to null here.
            if (foundColor == Color.Empty)
            {
                return null;
            }

            // Any parsed result that passes the transparency test is returned as the
            // Color.Transparent instance.
            if (foundColor.IsTransparent())
            {
                return Color.Transparent;
            }

            return foundColor;
        }

        public bool IsTransparentColor(string htmlColor)
        {
            if (String.IsNullOrEmpty(htmlColor))
            {
                return false;
            }

            if (htmlColor.Equals("transparent", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            // Other text the parser reads with zero alpha comes back as Color.Transparent and so
            // also counts as transparent.
            var color = ConvertHtmlColorToColor(htmlColor);
            return color != null && color.IsTransparent();
        }

        public bool IsEmptyColor(string htmlColor)
        {
            if (String.IsNullOrEmpty(htmlColor))
            {
                return true;
            }

            // Text that cannot be parsed gives null and counts as empty, so "notacolor" returns
            // true.
            var color = ConvertHtmlColorToColor(htmlColor);
            return color == null || color.IsEmpty();
        }

        public bool IsTransparentOrEmptyColor(string htmlColor)
        {
            if (String.IsNullOrEmpty(htmlColor) ||
                htmlColor.Equals("transparent", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            // Combines the two tests above: unparseable, empty or transparent text all return
            // true.
            var color = ConvertHtmlColorToColor(htmlColor);
            return color == null || color.IsEmpty() || color.IsTransparent();
        }

        /// <summary>
        /// Maps the known color-name to their color values
        /// </summary>
        private readonly Dictionary<string, Color> _knownColorNames;

        /// <summary>
        /// Maps the known color values to their css-name counterparts
        /// </summary>
        private readonly Dictionary<Color, string> _knownColorValues;
    }

    // EOF
}
