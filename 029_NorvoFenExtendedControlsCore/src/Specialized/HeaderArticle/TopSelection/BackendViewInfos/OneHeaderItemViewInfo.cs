using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

internal static class OneHeaderItemViewInfo
{
    /// <summary>
    /// Where an item's frame is painted: item slots of frame width plus the block gap, after the
    /// left padding. Empty for no item.
    /// </summary>
    public static Rectangle CalcDrawRectangle(Control owner, BackendHeaderItemWrapper layout)
    {
        if (layout == null)
        {
            return Rectangle.Empty;
        }

        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        var x = dimensionInfosScaled.InnerControlPaddingLeft + layout.Index * (ImageInfos.LayoutRahmenWidth(owner) + dimensionInfosScaled.OneLayoutBlockDistanceX);
        var y = dimensionInfosScaled.InnerControlPaddingTop;
        return new Rectangle(x, y, ImageInfos.LayoutRahmenWidth(owner), ImageInfos.LayoutRahmenHeight(owner));
    }
}
