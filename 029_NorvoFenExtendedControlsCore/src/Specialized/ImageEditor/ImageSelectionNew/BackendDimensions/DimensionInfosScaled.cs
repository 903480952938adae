/*
 * Holds pixel sizes already scaled for one control, built only by DimensionInfos.GetScaled. Its
 * setters are init-only, so the values are fixed once built and a cached instance keeps its old
 * values until DragAndDropController discards it in RecreateAll.
 */
using System.Drawing;
using System.Windows.Forms;
using HighDpiFormCalc = NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions
{
    public sealed class DimensionInfosScaled
    {
        public int OneLayoutBlockWidth { get; init; }
        public int OneLayoutBlockHeight { get; init; }
        public int OneLayoutBlockDistanceX { get; init; }
        /// <summary>
        /// Compared on each axis against how far the pointer has moved since the press.
        /// </summary>
        public int DragDelta { get; init; }
        public Color DragIndicatorColor { get; init; }
        public int DragIndicatorWidth { get; init; }
        public int InnerControlPaddingTop { get; init; }
        public int InnerControlPaddingLeft { get; init; }
        public int InnerControlPaddingRight { get; init; }
        public int InnerControlRealPaddingRight { get; init; }
        public int DistanceXLastItemToPlus { get; init; }
        /// <summary>
        /// Filled with the same frame height as OneLayoutBlockHeight.
        /// </summary>
        public int CoreGlobalInnerControlHeight { get; init; }
        public int OuterControlTotalHeight { get; init; }
        public int ScrollbarHeight { get; init; }
    }
}
