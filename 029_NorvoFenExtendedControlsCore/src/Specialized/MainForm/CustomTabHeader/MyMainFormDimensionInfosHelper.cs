/*
 * Builds the layout metrics for the main-form tab header by passing fixed base sizes, together
 * with the given control, to HighDpiFormCalculationHelper.
 */
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTabHeader;

internal static class MyMainFormDimensionInfosHelper
{
    /// <summary>
    /// Each call returns a new DimensionInfos. Every base value goes to CalculateDpiAwareSize with
    /// a second argument of 0f: for example 42 for the total height, 16 for each side padding and 6
    /// between items. The top and bottom text padding start from 0.
    /// </summary>
    public static DimensionInfos GetDimensionInfos(Control control) => new()
    {
        SelectedLineHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 2f, 0f),
        OuterControlTotalHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 42f, 0f),
        PaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 16f, 0f),
        PaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 16f, 0f),
        DistanceBetweenItems = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 6f, 0f),
        TextPaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 3f, 0f),
        TextPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 2f, 0f),
        TextPaddingTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 0f, 0f),
        TextPaddingBottom = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 0f, 0f)
    };
}
