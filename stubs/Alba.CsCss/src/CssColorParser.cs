// Part of the Alba.CsCss stand-in: parses CSS colour values (hex, rgb[a](), hsl[a](), named colours,
// transparent).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Alba.CsCss.Style
{
    internal static class CssColorParser
    {
        private static readonly Dictionary<string, Color> NamedColors = Enum.GetValues(typeof(KnownColor))
            .Cast<KnownColor>()
            .Select(Color.FromKnownColor)
            .Where(c => !c.IsSystemColor && c.Name != "Transparent")
            .GroupBy(c => c.Name, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        public static CssColor? TryParse(string text)
        {
            text = (text ?? string.Empty).Trim();
            if (text.Length == 0)
            {
                return null;
            }

            if (text.Equals("transparent", StringComparison.OrdinalIgnoreCase))
            {
                return new CssColor(0, 0, 0, 0);
            }

            if (text[0] == '#')
            {
                return parseHex(text.Substring(1));
            }

            var open = text.IndexOf('(');
            if (open > 0 && text[text.Length - 1] == ')')
            {
                var function = text.Substring(0, open).Trim().ToLowerInvariant();
                var args = splitArguments(text.Substring(open + 1, text.Length - open - 2));
                if (args == null)
                {
                    return null;
                }

                switch (function)
                {
                    case "rgb":
                    case "rgba":
                        return parseRgb(args);
                    case "hsl":
                    case "hsla":
                        return parseHsl(args);
                    default:
                        return null;
                }
            }

            if (NamedColors.TryGetValue(text, out var named))
            {
                return new CssColor(named.A, named.R, named.G, named.B);
            }

            return null;
        }

        private static CssColor? parseHex(string hex)
        {
            if (hex.Length is not (3 or 4 or 6 or 8) || !hex.All(Uri.IsHexDigit))
            {
                return null;
            }

            // Short forms double each digit: #f80 is #ff8800.
            if (hex.Length <= 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }

            byte part(int i) => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

            return new CssColor(hex.Length == 8 ? part(3) : (byte)255, part(0), part(1), part(2));
        }

        /// <summary>
        /// Accepts "a, b, c[, alpha]" and "a b c[ / alpha]".
        /// </summary>
        private static string[] splitArguments(string inner)
        {
            string[] parts;
            if (inner.Contains(","))
            {
                parts = inner.Split(',').Select(p => p.Trim()).ToArray();
            }
            else
            {
                var slash = inner.Split('/');
                if (slash.Length > 2)
                {
                    return null;
                }

                parts = slash[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (slash.Length == 2)
                {
                    parts = parts.Concat(new[] { slash[1].Trim() }).ToArray();
                }
            }

            return parts.Length is 3 or 4 && parts.All(p => p.Length > 0) ? parts : null;
        }

        private static CssColor? parseRgb(string[] args)
        {
            var channels = new byte[3];
            for (var i = 0; i < 3; i++)
            {
                if (!tryParseNumber(args[i], out var value, out var isPercent))
                {
                    return null;
                }

                channels[i] = clampToByte(isPercent ? value * 255 / 100 : value);
            }

            if (!tryParseAlpha(args, out var alpha))
            {
                return null;
            }

            return new CssColor(alpha, channels[0], channels[1], channels[2]);
        }

        private static CssColor? parseHsl(string[] args)
        {
            var hueText = args[0].EndsWith("deg", StringComparison.OrdinalIgnoreCase) ? args[0].Substring(0, args[0].Length - 3) : args[0];
            if (!tryParseNumber(hueText, out var hue, out var hueIsPercent) || hueIsPercent
                || !tryParseNumber(args[1], out var saturation, out var satIsPercent) || !satIsPercent
                || !tryParseNumber(args[2], out var lightness, out var lightIsPercent) || !lightIsPercent
                || !tryParseAlpha(args, out var alpha))
            {
                return null;
            }

            var h = ((hue % 360) + 360) % 360 / 360.0;
            var s = Math.Max(0, Math.Min(100, saturation)) / 100.0;
            var l = Math.Max(0, Math.Min(100, lightness)) / 100.0;

            var q = l < 0.5 ? l * (1 + s) : l + s - l * s;
            var p = 2 * l - q;

            return new CssColor(
                alpha,
                clampToByte(hueToRgb(p, q, h + 1 / 3.0) * 255),
                clampToByte(hueToRgb(p, q, h) * 255),
                clampToByte(hueToRgb(p, q, h - 1 / 3.0) * 255));
        }

        private static double hueToRgb(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1 / 6.0) return p + (q - p) * 6 * t;
            if (t < 1 / 2.0) return q;
            if (t < 2 / 3.0) return p + (q - p) * (2 / 3.0 - t) * 6;
            return p;
        }

        /// <summary>
        /// A missing alpha is opaque; "0.5" and "50%" both give 128.
        /// </summary>
        private static bool tryParseAlpha(string[] args, out byte alpha)
        {
            alpha = 255;
            if (args.Length < 4)
            {
                return true;
            }

            if (!tryParseNumber(args[3], out var value, out var isPercent))
            {
                return false;
            }

            alpha = clampToByte((isPercent ? value / 100 : value) * 255);
            return true;
        }

        private static bool tryParseNumber(string text, out double value, out bool isPercent)
        {
            isPercent = text.EndsWith("%", StringComparison.Ordinal);
            var number = isPercent ? text.Substring(0, text.Length - 1) : text;
            return double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static byte clampToByte(double value)
        {
            return (byte)Math.Round(Math.Max(0, Math.Min(255, value)), MidpointRounding.AwayFromZero);
        }
    }
}
