/*
 * Backs a color scheme with a plain list; AddColor ignores a color already present and, once the
 * list is full, replaces the last entry, so with a limit of 3, [A,B,C] plus D becomes [A,B,D].
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;

namespace NorvoFen.Main.ColorSelection;

internal sealed class ColorSchemeHolder : IColorScheme
{
    Color[] IColorScheme.Colors => UsedColors.ToArray();

    void IColorScheme.AddColor(Color color, int maxColors)
    {
        var found = UsedColors.Any(usedColor => usedColor == color);
        if (found)
        {
            return;
        }

        if (UsedColors.Count >= maxColors)
        {
            UsedColors.RemoveAt(UsedColors.Count - 1);
        }

        UsedColors.Add(color);
    }

    public List<Color> UsedColors { get; } = [];
}
