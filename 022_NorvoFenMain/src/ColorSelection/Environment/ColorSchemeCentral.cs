/*
 * Builds a new color scheme on every call from the shared environment, or from a default one when
 * none is set: first the layout's colors for the variant when a layout exists, then the project's
 * used colors.
 */
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;

namespace NorvoFen.Main.ColorSelection.Environment;

public static class ColorSchemeCentral
{
    public static IColorScheme GetCurrentColorScheme()
    {
        var set = CurrentEnvironment ?? new DefaultColorSchemeEnvironment();
        var res = new ColorSchemeHolder();

        if (set.Layout is not null)
        {
            res.UsedColors.AddRange(set.Layout.GetColorSchemeOfAllUsedColors(set.Variant));
        }

        res.UsedColors.AddRange(ProjectUsedColors.GetAllColors(set.WebProject));

        return res;
    }

    public static IColorSchemeEnvironment CurrentEnvironment { get; set; }
}
