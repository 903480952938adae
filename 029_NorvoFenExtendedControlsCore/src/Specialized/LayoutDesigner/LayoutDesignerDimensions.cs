/*
 * Turns fixed layout designer sizes into DPI-aware sizes for one control. The result is a new
 * LayoutDesignerDimensionInfosScaled, built again on each call.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
    internal static class LayoutDesignerDimensions
    {
        /// <summary>
        /// Unscaled base sizes, stored as float so the scaled results keep their fractions until a
        /// caller rounds them.
        /// </summary>
        private const float VariantColorPaddingNormal = 3;
        private const float VariantColorPaddingSelected = 3;
        private const float VariantDistanceX = 8;
        private const float VariantDistancePlusX = 14;
        private const float VariantsBarHeight = 48;

        /// <summary>
        /// Passes each base value, with the given control and 0 as the last argument, through
        /// HighDpiFormCalculationHelper.CalculateDpiAwareSizeF. Because the values depend on the
        /// control's DPI, callers cache the result and must call this again after a DPI change.
        /// </summary>
        public static LayoutDesignerDimensionInfosScaled ScaleForDpi(Control control)
        {
            return new LayoutDesignerDimensionInfosScaled() {
                VariantColorPaddingNormal = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(control, VariantColorPaddingNormal, 0),
                VariantColorPaddingSelected = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(control, VariantColorPaddingSelected, 0),
                VariantDistanceX = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(control, VariantDistanceX, 0),
                VariantDistancePlusX = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(control, VariantDistancePlusX, 0),
                VariantsBarHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(control, VariantsBarHeight, 0)
            };
        }
    }
}
