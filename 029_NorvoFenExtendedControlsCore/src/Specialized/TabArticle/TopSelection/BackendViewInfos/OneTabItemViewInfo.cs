/*
 * Computes where an item's frame is drawn from its index. A null item gives an empty rectangle;
 * otherwise X is the left padding plus index times frame width plus gap, Y is the top padding, and
 * the size is one frame.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

internal static class OneTabItemViewInfo
{
    public static Rectangle CalcDrawRectangle(BackendTabItemWrapper layout, Control owner)
    {
        if (layout == null)
        {
            return Rectangle.Empty;
        }

        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        // Example: padding 10, frame width 100 and gap 8 place index 2 at X 226.
        var x                    = dimensionInfosScaled.InnerControlPaddingLeft + layout.Index * (ImageInfos.LayoutRahmenWidth(owner) + dimensionInfosScaled.OneLayoutBlockDistanceX);
        var y                    = dimensionInfosScaled.InnerControlPaddingTop;
        return new Rectangle(x, y, ImageInfos.LayoutRahmenWidth(owner), ImageInfos.LayoutRahmenHeight(owner));
    }
}
