using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendPainters
{
    /// <summary>
    /// Draws the plus button at a given X, centred vertically in the available height, using the
    /// hover image only when the state carries the Hover flag.
    /// </summary>
    internal static class PlusPainter
    {
        /// <summary>
        /// The Y offset is (availableHeight - plusHeight) / 2, so a 40 px area and a 16 px image
        /// give Y = 12; an area shorter than the image gives a negative Y.
        /// </summary>
        public static void Paint(Control owner, Graphics graphics, ItemState state, int startX, int availableHeight)
        {
            // HasFlag means a state that combines Hover with other flags still picks the hover
            // image.
            var image = state.HasFlag(ItemState.Hover) ? ImageInfos.GetPlusImageHover(owner) : ImageInfos.GetPlusImageNormal(owner);

            // Implement vertical centering for the plus image, since this will get confused if the area
            // really has plenty of height
            var buttonDrawRectangle = new Rectangle(new Point(startX, (availableHeight - ImageInfos.GetPlusHeight(owner)) / 2),
                image.Size);

            // Draw button
            graphics.DrawImage(image, buttonDrawRectangle, new Rectangle(0, 0, ImageInfos.GetPlusWidth(owner), ImageInfos.GetPlusHeight(owner)), GraphicsUnit.Pixel);
        }
    }
}
