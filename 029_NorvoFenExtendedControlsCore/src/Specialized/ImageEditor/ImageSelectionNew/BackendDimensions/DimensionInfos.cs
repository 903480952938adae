/*
 * Holds fixed layout pixel values at base scale and turns them into a DimensionInfosScaled for one
 * control. Each int constant goes through CalculateDpiAwareSize for that control, and the
 * indicator color is copied unchanged. Block width, block height and CoreGlobalInnerControlHeight
 * come from the current skin's unselected frame image through ImageInfos instead of from
 * constants. Every GetScaled call builds a new object: DragAndDropController caches one until
 * RecreateAll, while OneHeaderItemPainter asks for one on each paint.
 */
using System.Drawing;
using System.Windows.Forms;
using HighDpiFormCalc = NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions
{
    internal static class DimensionInfos
    {
        private static readonly Color DragIndicatorColor = Color.GreenYellow;
        /// <summary>
        /// The movement threshold before a press becomes a drag, checked on each axis with a strict
        /// greater-than.
        /// </summary>
        private const int DragDelta = 10;
        private const int DragIndicatorWidth = 3;

        private const int OneLayoutBlockDistanceX = 6;

        // Others
        private const int InnerControlPaddingTop = 0;
        private const int InnerControlPaddingLeft = 19;
        private const int InnerControlPaddingRight = 0;
        private const int InnerControlRealPaddingRight = 19;
        private const int DistanceXLastItemToPlus = 7;

        private const int OuterControlTotalHeight = 118;
        private const int ScrollbarHeight = 17;

        /// <summary>
        /// Reads the skin frame size again on each call. CoreGlobalInnerControlHeight gets the same
        /// value as OneLayoutBlockHeight because both come from LayoutRahmenHeight.
        /// </summary>
        public static DimensionInfosScaled GetScaled(Control control) =>
            new()
            {
                OneLayoutBlockWidth = ImageInfos.LayoutRahmenWidth(control),
                OneLayoutBlockHeight = ImageInfos.LayoutRahmenHeight(control),
                OneLayoutBlockDistanceX = HighDpiFormCalc.CalculateDpiAwareSize(control, OneLayoutBlockDistanceX),

                DragDelta = HighDpiFormCalc.CalculateDpiAwareSize(control, DragDelta),
                DragIndicatorColor = DragIndicatorColor,
                DragIndicatorWidth = HighDpiFormCalc.CalculateDpiAwareSize(control, DragIndicatorWidth),

                InnerControlPaddingTop = HighDpiFormCalc.CalculateDpiAwareSize(control, InnerControlPaddingTop),
                InnerControlPaddingLeft = HighDpiFormCalc.CalculateDpiAwareSize(control, InnerControlPaddingLeft),
                InnerControlPaddingRight = HighDpiFormCalc.CalculateDpiAwareSize(control, InnerControlPaddingRight),
                InnerControlRealPaddingRight = HighDpiFormCalc.CalculateDpiAwareSize(control, InnerControlRealPaddingRight),
                DistanceXLastItemToPlus = HighDpiFormCalc.CalculateDpiAwareSize(control, DistanceXLastItemToPlus),
                CoreGlobalInnerControlHeight = ImageInfos.LayoutRahmenHeight(control),

                OuterControlTotalHeight = HighDpiFormCalc.CalculateDpiAwareSize(control, OuterControlTotalHeight),
                ScrollbarHeight = HighDpiFormCalc.CalculateDpiAwareSize(control, ScrollbarHeight),
            };
    }
}
