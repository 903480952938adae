/*
 * Computes an item's drawing rectangle from its Index, starting at the left padding and stepping
 * by the layout frame width plus the block gap. A null item yields Rectangle.Empty.
 */
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;

using PointConverter = NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions.ImageInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos
{
    internal static class OneHeaderItemViewInfo
    {
        public static Rectangle CalcDrawRectangle(Control owner, BackendHeaderItemWrapper layout)
        {
            if (layout == null)
            {
                return Rectangle.Empty;
            }

            var dimensionInfosScaled = DimensionInfos.GetScaled(owner);

            // Example: padding 8, frame width 40, gap 10 and Index 2 give left 8 + 2*50 = 108.
            // Step and size use frame dimensions, while GetHitItemRect uses block dimensions, so
            // the two agree only when those values match.
            var currentLeft = dimensionInfosScaled.InnerControlPaddingLeft + (layout.Index * (PointConverter.LayoutRahmenWidth(owner) + dimensionInfosScaled.OneLayoutBlockDistanceX));
            var currentTop = dimensionInfosScaled.InnerControlPaddingTop;

            return new Rectangle(currentLeft, currentTop, PointConverter.LayoutRahmenWidth(owner), PointConverter.LayoutRahmenHeight(owner));
        }
    }
}
