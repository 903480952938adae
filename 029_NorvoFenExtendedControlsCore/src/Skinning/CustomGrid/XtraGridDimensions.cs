/*
 * Grid cell paddings in three sizes, each scaled by the DPI of the given control from fixed pixel
 * values. Padding takes left, top, right and bottom, so Light is 3, 6, 3, 5 before scaling, and
 * Wide is exactly twice Light.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public static class XtraGridDimensions
{
    public static Padding UserCellPaddingNarrow(Control control)
    {
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control,
            new Padding(0,0,0,0));
    }

    public static Padding UserCellPaddingLight(Control control)
    {
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control,
            new Padding(3, 6, 3, 5));
    }

    public static Padding UserCellPaddingWide(this Control control)
    {
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control,
            new Padding(6, 12, 6, 10));
    }
}
