/*
 * Supplies the spacings, line heights and info-text limits used to lay out field rows. Each is
 * defined once as a 96-DPI value and converted for a given control through the high-DPI helper.
 * ScaleForDpi converts the whole set into one BasicDimensions object, while the single-value
 * methods convert one constant on demand for callers that need only that value. Nothing is cached,
 * so every call converts again for the control passed in.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.Main.PageContent.Articles.Common.Layouting
{
    public static class BasicDimensionsAccessor
    {
        /// <summary>
        /// Baseline values at 96 DPI. Most are pixel distances, GroupControlHeightAdditionInLines
        /// is a fractional count of lines, and InfoTextHoverVisibleMilliseconds is a time span
        /// (20000 ms is 20 seconds).
        /// </summary>
        private static class BasicDimensions96Dpi
        {
            public const int LabelToControlDistanceX = 7;
            public const int LabelToControlDistanceY = 3;
            public const int InfoTextToControlDistanceX = 6;
            public const int ControlToControlDistanceY = 7;
            public const double GroupControlHeightAdditionInLines = 3.3;
            public const int DistanceYAfterLastControl = 4;
            public const int InfoTextHoverVisibleMilliseconds = 20000;
            public const int InfoTextMaxWidthInPixel = 300;
            public const int LabelYOffsetForOneRow = 5;
            public const int OneLineHeight = 30;
            public const int OneButtonLineHeight = 28;
            public const int DistanceBetweenControlsAndVerticalScrollbar = 12;
        }


        /// <summary>
        /// The control passed in decides which DPI applies, so pass the control the dimensions are
        /// for. Pixel values go through the integer conversion and the fractional line count
        /// through the floating-point one. The hover time is copied unchanged, so 20000 stays 20000
        /// at any DPI.
        /// </summary>
        public static BasicDimensions ScaleForDpi(Control control)
        {
            return new BasicDimensions
                   {
                       LabelToControlDistanceX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.LabelToControlDistanceX),
                       LabelToControlDistanceY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.LabelToControlDistanceY),
                       InfoTextToControlDistanceX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.InfoTextToControlDistanceX),
                       ControlToControlDistanceY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.ControlToControlDistanceY),
                       GroupControlHeightAdditionInLines = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(control, BasicDimensions96Dpi.GroupControlHeightAdditionInLines),
                       DistanceYAfterLastControl = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.DistanceYAfterLastControl),
                       InfoTextHoverVisibleMilliseconds = BasicDimensions96Dpi.InfoTextHoverVisibleMilliseconds,
                       InfoTextMaxWidthInPixel = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.InfoTextMaxWidthInPixel),
                       LabelYOffsetForOneRow = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.LabelYOffsetForOneRow),
                       OneLineHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.OneLineHeight),
                       OneButtonLineHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.OneButtonLineHeight),
                       DistanceBetweenControlsAndVerticalScrollbar = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.DistanceBetweenControlsAndVerticalScrollbar)
                   };
        }

        /// <summary>
        /// Extension form of the one-line height, usable as control.OneLineHeight(). It makes the
        /// same conversion call as the OneLineHeight entry of ScaleForDpi for the same control.
        /// </summary>
        public static int OneLineHeight(this Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.OneLineHeight);
        }

        public static int InfoTextHoverVisibleMilliseconds(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.InfoTextHoverVisibleMilliseconds);
        }

        /// <summary>
        /// The return type is double, but the value is the integer result of the conversion widened
        /// to double, so it has no fractional part. The same holds for the next two methods.
        /// </summary>
        public static double LabelToControlDistanceX(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.LabelToControlDistanceX);
        }

        public static double LabelYOffsetForOneRow(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.LabelYOffsetForOneRow);
        }

        public static double ControlToControlDistanceY(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.ControlToControlDistanceY);
        }

        public static int InfoTextMaxWidthInPixel(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BasicDimensions96Dpi.InfoTextMaxWidthInPixel);
        }
    }
}
