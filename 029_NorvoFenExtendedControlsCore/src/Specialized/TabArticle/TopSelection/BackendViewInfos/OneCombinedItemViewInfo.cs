/*
 * Maps a point to the item slot and plus button beneath it, and gives an item slot's rectangle
 * from its index.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

internal static class OneCombinedItemViewInfo
{
    public static HitTestResult HitTest(Control owner, Point location, BackendTabItemWrapper[] infos, Size clientSize)
    {
        var                 dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        HitTestResult       revalue              = new();
        var                 originalLocation     = location;
        location.X -= dimensionInfosScaled.InnerControlPaddingLeft;
        var blockWidthTotal = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
        var index           = location.X / blockWidthTotal;
        if (index >= 0 && index < infos.Length)
        {
            // Shifted X divided by block width plus gap picks the slot, and the remainder must
            // fall in the block rather than the gap. With width 100 and gap 8, shifted X 220 is
            // slot 2 at offset 4, a hit, while 105 is slot 0 at offset 105, which lies in the gap.
            if (location.X % blockWidthTotal < dimensionInfosScaled.OneLayoutBlockWidth)
            {
                var y = dimensionInfosScaled.InnerControlPaddingTop;
                // Both vertical bounds are inclusive, spanning one frame height from the top
                // padding.
                if (location.Y >= y && location.Y <=
                    y + ImageInfos.LayoutRahmenHeight(owner))
                {
                    revalue.Layout = infos[index];
                }
            }
        }

        // The plus button sits right-aligned before the real right padding and is centered
        // vertically. It is tested with the unshifted point, independently of the item test, so
        // both results can be set at once.
        var rPlus = new Rectangle(
            clientSize.Width - dimensionInfosScaled.InnerControlRealPaddingRight - ImageInfos.GetPlusWidth(owner),
            (clientSize.Height - ImageInfos.GetPlusHeight(owner)) / 2,
            ImageInfos.GetPlusWidth(owner), ImageInfos.GetPlusHeight(owner));
        revalue.OverPlus = rPlus.Contains(originalLocation);
        return revalue;
    }

    public static Rectangle GetHitItemRect(Control owner, BackendTabItemWrapper info)
    {
        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        var x                    = dimensionInfosScaled.InnerControlPaddingLeft + info.Index * (dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX);
        var y                    = dimensionInfosScaled.InnerControlPaddingTop;
        return new Rectangle(x, y, dimensionInfosScaled.OneLayoutBlockWidth, dimensionInfosScaled.OneLayoutBlockHeight);
    }
}
