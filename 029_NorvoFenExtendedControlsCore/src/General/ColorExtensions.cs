/*
 * Formats a color as uppercase #RRGGBB hex, e.g. 255,128,0 gives #FF8000; alpha is dropped.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.General
{
    public static class ColorExtensions
    {
        public static string ToHexValue(this Color color) => $"#{color.R:X2}{color.G:X2}{color.B:X2}";
    }
}
