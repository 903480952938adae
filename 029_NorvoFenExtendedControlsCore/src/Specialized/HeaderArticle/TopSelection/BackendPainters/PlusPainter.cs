/*
 * Draws the plus button at a given x, vertically centred in the available height, using the hover
 * image when the state has Hover.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendPainters
{
    internal static class PlusPainter
    {
        public static void Paint(Control owner, Graphics graphics, ItemState state, int startX, int availableHeight)
        {
            Image plusImage = state.HasFlag(ItemState.Hover) ? ImageInfos.GetPlusImageHover(owner) : ImageInfos.GetPlusImageNormal(owner);
            graphics.DrawImage(plusImage,
                new Rectangle(
                    new Point(startX, (availableHeight-ImageInfos.GetPlusHeight(owner)) / 2),
                    plusImage.Size),
                new Rectangle(0, 0, ImageInfos.GetPlusWidth(owner), ImageInfos.GetPlusHeight(owner)),
                GraphicsUnit.Pixel);
        }
    }
}
