using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendBase
{
    /// <summary>
    /// Makes a palette of swatches from a scheme's colours, which may hold the same colour more than once:
    /// each colour once, in the order it first occurs; an empty colour is left out.
    /// </summary>
    public static class ColorSwatchesOptimizer
    {
        public static Color[] OptimizeColorScheme(IColorScheme scheme)
        {
            var seen = new HashSet<int>();
            return (scheme?.Colors ?? new Color[0])
                .Where(c => !c.IsEmpty && seen.Add(c.ToArgb()))
                .ToArray();
        }
    }
}
