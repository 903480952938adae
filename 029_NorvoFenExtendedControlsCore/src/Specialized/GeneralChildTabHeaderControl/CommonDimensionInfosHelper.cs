using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

internal static class CommonDimensionInfosHelper
{
    /// <summary>
    /// Sizes of a child tab header inside a dialog, given in logical units at 96 DPI and scaled for
    /// the control's DPI (the main window's header has its own, taller ones). A new DimensionInfos
    /// is built on each call.
    /// </summary>
    public static DimensionInfos GetDefaultDimensionInfos(Control control) => new()
    {
        SelectedLineHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 2f, 0f),
        OuterControlTotalHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 32f, 0f),
        PaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 0f, 0f),
        PaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 0f, 0f),
        DistanceBetweenItems = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 6f, 0f),
        TextPaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 3f, 0f),
        TextPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 2f, 0f),
        TextPaddingTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 0f, 0f),
        TextPaddingBottom = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 0f, 0f)
    };
}
