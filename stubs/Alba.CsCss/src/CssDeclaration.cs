// Stand-in for the declaration block and value types of Alba.CsCss (not served): holds the
// declarations of one rule and parses the colour property.
using System;
using System.Collections.Generic;

namespace Alba.CsCss.Style
{
    public sealed class CssDeclaration
    {
        private readonly Dictionary<string, string> _properties = new(StringComparer.OrdinalIgnoreCase);

        internal static CssDeclaration Parse(string body)
        {
            var declaration = new CssDeclaration();
            foreach (var part in body.Split(';'))
            {
                var colon = part.IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }

                var name = part.Substring(0, colon).Trim();
                var value = part.Substring(colon + 1).Trim();
                if (value.EndsWith("!important", StringComparison.OrdinalIgnoreCase))
                {
                    value = value.Substring(0, value.Length - "!important".Length).Trim();
                }

                // A later declaration of the same property wins, as in CSS.
                declaration._properties[name] = value;
            }

            return declaration;
        }

        public string GetPropertyValue(string name)
        {
            return _properties.TryGetValue(name, out var value) ? value : string.Empty;
        }

        /// <summary>
        /// The "color" property; its value is empty when the property is missing or not a colour.
        /// </summary>
        public CssValue Color => new CssValue(CssColorParser.TryParse(GetPropertyValue("color")));
    }

    public sealed class CssValue
    {
        /// <summary>
        /// The parsed colour, or null for no (valid) value.
        /// </summary>
        private readonly object mValue;

        internal CssValue(CssColor? color)
        {
            mValue = color;
        }

        public CssColor CalculatedColor => mValue is CssColor color ? color : default;
    }

    public struct CssColor
    {
        public CssColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }
    }
}
