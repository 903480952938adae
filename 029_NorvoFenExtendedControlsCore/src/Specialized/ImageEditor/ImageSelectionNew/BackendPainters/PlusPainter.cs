/*
 * Draws the plus image, switching to the hover image when the Hover flag is set, at startX and
 * centered in availableHeight. With a height of 118 and a plus 40 high, the image is drawn at y =
 * 39, since (118 − 40) / 2 rounds down in integer division.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendPainters
{
    internal static class PlusPainter
    {
        public static void Paint(Control owner, Graphics graphics, ItemState state, int startX, int availableHeight)
        {
            var plusImage = state.HasFlag(ItemState.Hover) ? ImageInfos.GetPlusImageHover(owner) : ImageInfos.GetPlusImageNormal(owner);
            graphics.DrawImage(plusImage,
                new Rectangle(new Point(startX, (availableHeight - ImageInfos.GetPlusHeight(owner)) / 2), plusImage.Size),
                new Rectangle(0, 0, ImageInfos.GetPlusWidth(owner), ImageInfos.GetPlusHeight(owner)), GraphicsUnit.Pixel);
        }
    }
}
