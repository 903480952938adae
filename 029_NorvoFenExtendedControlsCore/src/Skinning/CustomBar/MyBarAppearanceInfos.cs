/*
 * Holds the five bar text colors of a skin. MyBar reads the normal, hover, pressed and disabled
 * colors, and MyBarItemAppearances reads the checked color. Each stays Color.Empty until it is
 * set.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public sealed class MyBarAppearanceInfos
    {
        public Color BarContentNormalTextColor
        {
            get; set;
        }

        public Color BarContentHoverTextColor
        {
            get; set;
        }

        public Color BarContentPressedTextColor
        {
            get; set;
        }

        public Color BarContentCheckedTextColor
        {
            get; set;
        }

        public Color BarContentDisabledTextColor
        {
            get; set;
        }

        public MyBarAppearanceInfos()
        {
        }
    }
}
