using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

internal static class OneCombinedItemViewInfo
{
    /// <summary>
    /// Maps a client point to an item slot (points in the gap between blocks hit no item) and
    /// checks the plus button, right-aligned and centred vertically, at the unshifted point.
    /// </summary>
    public static HitTestResult HitTest(Control owner, Point location, BackendHeaderItemWrapper[] infos, Size clientSize)
    {
        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        var result = new HitTestResult();
        var originalLocation = location;

        location.X -= dimensionInfosScaled.InnerControlPaddingLeft;
        var blockWidthTotal = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
        var index = location.X / blockWidthTotal;
        if (infos != null && location.X >= 0 && index >= 0 && index < infos.Length &&
            location.X % blockWidthTotal < dimensionInfosScaled.OneLayoutBlockWidth)
        {
            var y = dimensionInfosScaled.InnerControlPaddingTop;
            if (location.Y >= y && location.Y <= y + ImageInfos.LayoutRahmenHeight(owner))
            {
                result.Layout = infos[index];
            }
        }

        var plus = new Rectangle(
            clientSize.Width - dimensionInfosScaled.InnerControlRealPaddingRight - ImageInfos.GetPlusWidth(owner),
            (clientSize.Height - ImageInfos.GetPlusHeight(owner)) / 2,
            ImageInfos.GetPlusWidth(owner), ImageInfos.GetPlusHeight(owner));
        result.OverPlus = plus.Contains(originalLocation);
        return result;
    }

    /// <summary>The block of an item, for invalidating it.</summary>
    public static Rectangle GetHitItemRect(Control owner, BackendHeaderItemWrapper info)
    {
        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        var x = dimensionInfosScaled.InnerControlPaddingLeft + info.Index * (dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX);
        var y = dimensionInfosScaled.InnerControlPaddingTop;
        return new Rectangle(x, y, dimensionInfosScaled.OneLayoutBlockWidth, dimensionInfosScaled.OneLayoutBlockHeight);
    }
}
