/*
 * Paints the drag indicator as a solid bar in the skin-scaled indicator color and width. The
 * caller gives only the left edge, and the bar is centered vertically using the layout frame
 * height from ImageInfos, which is aliased as PointConverter.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;

using PointConverter = NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions.ImageInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendPainters
{
    internal static class DragIndicatorPainter
    {
        public static void Paint(Control owner, Graphics graphics, Int32 startX, Int32 availableHeight)
        {
            var dimensionInfoScaled = DimensionInfos.GetScaled(owner);

            var dragIndicatorColor = dimensionInfoScaled.DragIndicatorColor;
            var width = dimensionInfoScaled.DragIndicatorWidth;
            // Centering example: with availableHeight 60 and frame height 40, the top is (60-40)/2
            // = 10. Integer division rounds an odd leftover down.
            graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(dragIndicatorColor), new Rectangle(new Point(startX, (availableHeight - PointConverter.LayoutRahmenHeight(owner)) / 2), new Size(width, PointConverter.LayoutRahmenHeight(owner))));
        }
    }
}
