/*
 * Maps a point in the inner control to the layout block under it. After the left padding, blocks
 * are treated as equal columns, each one block width plus the gap. Only the frame area below the
 * label band counts as a hit; the label and the gaps do not.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;

internal static class OneCombinedItemViewInfo
{
    public static HitTestResult HitTest(
        DimensionInfosScaled dimensionInfosScaled,
        ImageInfosScaled imageInfosScaled,
        Point location,
        BackendLayoutWrapper[] infos)
    {
        HitTestResult result = new();

        // With a padding of 19, a block width of 100 and a gap of 6 the column width is 106; X =
        // 230 becomes 211, which is column 1 with a remainder of 5, so infos[1] is hit, while X =
        // 120 gives a remainder of 101 and falls in the gap.
        location.X -= dimensionInfosScaled.InnerControlPaddingLeft;
        var totalBlockWith = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;

        var line = location.X / totalBlockWith;
        // A null array or a column past the last layout gives an empty result.
        if (infos is not null && line >= 0 && line < infos.Length)
        {
            if (location.X % totalBlockWith < dimensionInfosScaled.OneLayoutBlockWidth)
            {
                // The frame starts below the top padding and the label band, matching where
                // OneLayoutPainter draws it.
                var minY = dimensionInfosScaled.InnerControlPaddingTop + dimensionInfosScaled.FontHeight + dimensionInfosScaled.DistanceTextToLayoutY;
                // Both ends of the range count as hits.
                if (location.Y >= minY && location.Y <= minY + imageInfosScaled.LayoutRahmenHeight)
                {
                    result.Layout = infos[line];
                }
            }
        }

        return result;
    }
}
