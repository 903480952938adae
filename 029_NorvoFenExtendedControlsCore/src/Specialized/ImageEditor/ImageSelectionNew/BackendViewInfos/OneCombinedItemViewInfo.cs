/*
 * Maps between pixel positions and items laid out left to right as equal-width blocks with a fixed
 * gap, using the owner's scaled dimensions. HitTest turns a mouse point into the block under it
 * and whether it lies on the plus button. GetHitItemRect gives a block's rectangle from its Index.
 */
using NorvoFen.ExtendedControls.Core.Properties;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;

using PointConverter = NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions.ImageInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

internal static class OneCombinedItemViewInfo
{
    public static HitTestResult HitTest(Control owner, Point location, BackendHeaderItemWrapper[] infos, Size clientSize, Boolean showPlus)
    {
        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        var info = new HitTestResult();
        var origLocation = location;
        location.X -= dimensionInfosScaled.InnerControlPaddingLeft;
        var divisor = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
        // Example: padding-left 8, block width 40 and gap 10 give divisor 50. X 78 becomes 70,
        // index 1, remainder 20 < 40, so block 1 is hit. X 103 becomes 95, remainder 45, which
        // falls in the gap.
        var index = location.X / divisor;

        // The location.X >= 0 test is needed because integer division truncates toward zero, so a
        // point just left of the padding would otherwise give index 0. A null infos makes the
        // lifted comparison false, so nothing is hit.
        if (location.X >= 0 && index >= 0 && index < infos?.Length && location.X % divisor < dimensionInfosScaled.OneLayoutBlockWidth)
        {
            var y = dimensionInfosScaled.InnerControlPaddingTop;
            // The vertical range is inclusive at both ends and uses the frame height, not the
            // block height.
            if (location.Y >= y && location.Y <= y + PointConverter.LayoutRahmenHeight(owner))
            {
                info.Layout = infos[index];
            }
        }

        if (showPlus)
        {
            // The plus rectangle is right-aligned inside the real right padding and centered
            // vertically in the client area. It is tested against the unshifted point, because
            // location was moved by the left padding.
            var rectPlus = new Rectangle(clientSize.Width - dimensionInfosScaled.InnerControlRealPaddingRight - PointConverter.GetPlusWidth(owner), (clientSize.Height - PointConverter.GetPlusHeight(owner)) / 2, PointConverter.GetPlusWidth(owner), PointConverter.GetPlusHeight(owner));
            info.OverPlus = rectPlus.Contains(origLocation);
        }

        return info;
    }

    public static Rectangle GetHitItemRect(Control owner, BackendHeaderItemWrapper info)
    {
        var dimensionInfosScaled = DimensionInfos.GetScaled(owner);

        // A null item is placed as index 0, so it gets the first block's rectangle.
        var currentLeft = dimensionInfosScaled.InnerControlPaddingLeft + ((info?.Index ?? 0) * (dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX));
        var currentTop = dimensionInfosScaled.InnerControlPaddingTop;
        return new Rectangle(currentLeft, currentTop, dimensionInfosScaled.OneLayoutBlockWidth, dimensionInfosScaled.OneLayoutBlockHeight);
    }
}
