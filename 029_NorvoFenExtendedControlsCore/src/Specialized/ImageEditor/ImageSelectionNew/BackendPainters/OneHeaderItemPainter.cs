/*
 * Draws one item at a given horizontal offset. It picks the frame image from the item's state and
 * draws it at the scaled top padding, then stretches the thumbnail, if there is one, into the
 * padded content area. A null info draws the unselected frame with no thumbnail.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendPainters
{
    internal static class OneHeaderItemPainter
    {
        public static void Paint(Control owner, Graphics graphics, BackendHeaderItemWrapper info, int startX)
        {
            // Builds new scaled dimensions on each paint, only to read the top padding.
            var di = DimensionInfos.GetScaled(owner);

            doPaint(owner, graphics, info, new Point(startX, di.InnerControlPaddingTop), info?.State ?? ItemState.None);
        }
        private static void doPaint(Control owner, Graphics graphics, BackendHeaderItemWrapper info, Point location, ItemState state)
        {
            var isSelected = state.HasFlag(ItemState.Selected);
            var isHover = state.HasFlag(ItemState.Hover);
            // Selected wins over Hover when both flags are set. The using statement disposes the
            // frame once it has been drawn.
            using var frame = isSelected ? ImageInfos.LayoutRahmenSelektiert(owner) : isHover ? ImageInfos.LayoutRahmenHover(owner) : ImageInfos.LayoutRahmen(owner);

            graphics.DrawImage(frame,
                new Rectangle(location, frame.Size), new Rectangle(0, 0, ImageInfos.LayoutRahmenWidth(owner), ImageInfos.LayoutRahmenHeight(owner)), GraphicsUnit.Pixel);

            Image thumbnail = info?.UnderlyingInfo?.ThumbnailImage;
            // The destination rectangle is the content size whatever the thumbnail's own size, so
            // DrawImage scales it to fill the content area without keeping its aspect ratio.
            if (thumbnail != null)
                graphics.DrawImage(thumbnail,
                    new Rectangle(
                        location.X + ImageInfos.LayoutInhaltPadding(owner).Left,
                        location.Y + ImageInfos.LayoutInhaltPadding(owner).Top,
                        ImageInfos.LayoutInhaltSize(owner).Width,
                        ImageInfos.LayoutInhaltSize(owner).Height),
                    new Rectangle(0, 0, thumbnail.Width, thumbnail.Height), GraphicsUnit.Pixel);
        }
    }
}
