/*
 * Converts the top-selection layout's fixed pixel sizes into sizes scaled for a given control.
 * GetScaled builds a new, init-only DimensionInfosScaled on each call, scaling each constant
 * through HighDpiFormCalculationHelper and taking the item frame size from the current skin's
 * unselected frame image. The indicator colour is copied unscaled. Callers that want to avoid
 * repeated work cache the result, as DragAndDropController does.
 */
using System.Drawing;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions
{
    internal static class DimensionInfos
    {
        private const int OneLayoutBlockDistanceX = 1;
        /// <summary>
        /// Unscaled pixel distance the mouse must move from its press point before a drag starts.
        /// </summary>
        private const int DragDelta = 10;
        private static readonly Color DragIndicatorColor = Color.GreenYellow;
        private const int DragIndicatorWidth = 3;

        private const int PaddingTopInOuterControl = 6;
        private const int PaddingBottomInOuterControl = 6;

        private const int InnerControlPaddingTop = 0;
        private const int InnerControlPaddingLeft = 8;
        private const int InnerControlPaddingRight = 0;
        /// <summary>
        /// Kept beside InnerControlPaddingRight, which is 0; both are scaled and handed on
        /// separately.
        /// </summary>
        private const int InnerControlRealPaddingRight = 8;
        private const int DistanceXLastItemToPlus = 7;

        /// <summary>
        /// Added into OuterControlTotalHeight below as well as stored on its own.
        /// </summary>
        private const int ScrollbarHeight = 17;

        public static DimensionInfosScaled GetScaled(Control control)
        {
            // Each call reads the skin and control scaling again and returns a fresh object.
            return new DimensionInfosScaled
            {
                OneLayoutBlockWidth = ImageInfos.LayoutRahmenWidth(control),
                OneLayoutBlockHeight = ImageInfos.LayoutRahmenHeight(control),
                OneLayoutBlockDistanceX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, OneLayoutBlockDistanceX),
                DragDelta = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DragDelta),
                DragIndicatorColor = DragIndicatorColor,
                DragIndicatorWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DragIndicatorWidth),

                PaddingTopInOuterControl = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, PaddingTopInOuterControl),
                PaddingBottomInOuterControl = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, PaddingBottomInOuterControl),

                InnerControlPaddingTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlPaddingTop),
                InnerControlPaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlPaddingLeft),
                InnerControlPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlPaddingRight),
                InnerControlRealPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlRealPaddingRight),
                DistanceXLastItemToPlus = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceXLastItemToPlus),

                CoreGlobalInnerControlHeight = ImageInfos.LayoutRahmenHeight(control),
                OuterControlTotalHeight = 
                    HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, PaddingTopInOuterControl) +
                    ImageInfos.LayoutRahmenHeight(control) +
                    HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, PaddingBottomInOuterControl) +
                    HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ScrollbarHeight),

                ScrollbarHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ScrollbarHeight)
            };
        }
    }

    /// <summary>
    /// Init-only values, so a result stays fixed once built; rescaling means calling GetScaled
    /// again.
    /// </summary>
    public sealed class DimensionInfosScaled
    {
        public int OneLayoutBlockWidth { get; init; }
        public int OneLayoutBlockHeight { get; init; }
        public int OneLayoutBlockDistanceX { get; init; }
        public int DragDelta { get; init; }
        public Color DragIndicatorColor { get; init; }
        public int DragIndicatorWidth { get; init; }

        public int PaddingTopInOuterControl { get; init; }
        public int PaddingBottomInOuterControl { get; init; }

        public int InnerControlPaddingTop { get; init; }
        public int InnerControlPaddingLeft { get; init; }
        public int InnerControlPaddingRight { get; init; }
        public int InnerControlRealPaddingRight { get; init; }
        public int DistanceXLastItemToPlus { get; init; }

        public int CoreGlobalInnerControlHeight { get; init; }

        public int OuterControlTotalHeight { get; init; }

        public int ScrollbarHeight { get; init; }
    }
}
