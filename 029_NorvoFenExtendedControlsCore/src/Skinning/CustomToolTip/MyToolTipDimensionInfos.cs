/*
 * Keeps the tooltip padding at 16 pixels horizontally and 12 vertically and returns both scaled
 * for a given control's DPI.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;

internal static class MyToolTipDimensionInfos
{
    private const int AddSpacingLeftRight = 16;

    private const int AddSpacingTopBottom = 12;

    public static MyToolTipDimensionInfosScaled GetScaled(Control control)
	{
		// Each call builds a new object, so every tooltip scales to its own control.
		return new MyToolTipDimensionInfosScaled
		{
			AddSpacingLeftRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 16f),
			AddSpacingTopBottom = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 12f)
		};
	}
}
