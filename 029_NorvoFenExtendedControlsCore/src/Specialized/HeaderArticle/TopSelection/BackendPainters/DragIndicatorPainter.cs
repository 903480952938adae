using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendPainters;

internal static class DragIndicatorPainter
{
    /// <summary>
    /// Draws the drop position as a bar DragIndicatorWidth wide at startX, as high as an item frame
    /// and centred vertically in availableHeight.
    /// </summary>
    public static void Paint(Control owner, Graphics graphics, int startX, int availableHeight)
    {
        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        var color = dimensionInfosScaled.DragIndicatorColor;
        var width = dimensionInfosScaled.DragIndicatorWidth;
        graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(color),
            new Rectangle(new Point(startX, (availableHeight - ImageInfos.LayoutRahmenHeight(owner)) / 2),
                new Size(width, ImageInfos.LayoutRahmenHeight(owner))));
    }
}
