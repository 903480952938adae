using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;

/// <summary>
/// Init-only, so a scaled snapshot cannot change after GetScaled builds it.
/// </summary>
internal sealed class MyWizardDimensionsScaled
{
    public int HeaderHeight { get; init; }
    public int HeaderPaddingLeft { get; init; }
    public int HeaderPaddingTop { get; init; }
    public Padding ContentPadding { get; init; }
}

internal static class MyWizardDimensions
{
    /// <summary>
    /// Note:
    /// Padding scaling ist buggy in .NET. It will scale but reset it's value when
    /// Anchors, Docking or Location will change. Thus manual scaling is needed. Mostly in the Paint event handlers or in the Resize event handlers.
    /// </summary>
    public static MyWizardDimensionsScaled GetScaled(Control control)
    {
        // Builds a fresh snapshot for the control's current DPI on each call, so a cached result
        // goes stale after a DPI change.
        return new MyWizardDimensionsScaled
        {
            HeaderHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, HeaderHeight),
            HeaderPaddingLeft =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, HeaderPaddingLeft),
            HeaderPaddingTop =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, HeaderPaddingTop),
            ContentPadding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ContentPadding)
        };
    }

    /// <summary>
    /// Unscaled base values, private so callers only ever see DPI-adjusted sizes through GetScaled.
    /// </summary>
    private const int HeaderHeight = 55;
    private const int HeaderPaddingLeft = 17;
    private const int HeaderPaddingTop = 1;

    /// <summary>
    /// Left 22, top 0, right 22, bottom 22.
    /// </summary>
    private static readonly Padding ContentPadding = new(22, 0, 22, 22);
}
