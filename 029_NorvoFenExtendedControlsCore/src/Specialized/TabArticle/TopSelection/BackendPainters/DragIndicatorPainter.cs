/*
 * Fills a vertical bar in the drag indicator color at the given X, DragIndicatorWidth wide and one
 * item frame tall, centered in the available height.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendPainters;

internal static class DragIndicatorPainter
{
    public static void Paint(Control owner, DimensionInfosScaled dimensionInfosScaled, Graphics graphics, int startX, int availableHeight)
    {
        var color = dimensionInfosScaled.DragIndicatorColor;
        var width = dimensionInfosScaled.DragIndicatorWidth;
        // Example: available height 60 and frame height 40 put the top at 10; the brush comes from
        // the skin manager and is not disposed here.
        graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(color), new Rectangle(new Point(startX, (availableHeight - ImageInfos.LayoutRahmenHeight(owner)) / 2), new Size(width, ImageInfos.LayoutRahmenHeight(owner))));
    }
}
