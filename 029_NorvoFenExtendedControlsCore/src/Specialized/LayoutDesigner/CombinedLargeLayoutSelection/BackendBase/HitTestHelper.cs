/*
 * Converts between X positions and item indexes for a horizontal row of equally sized layout
 * blocks. Each slot is one block width plus the spacing, and the row starts after the left inner
 * padding. GetCombinedItemIndexesInRect uses this to find which slots a rectangle covers, for
 * example for partial repaints.
 */
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendBase;

internal static class HitTestHelper
{
    public static IEnumerable<int> GetCombinedItemIndexesInRect(DimensionInfosScaled dimensionInfosScaled, Rectangle rectangle, int itemCount)
    {
        var result = new List<int>();
        // With itemCount 0 there is no slot, so no index is returned.
        if (itemCount <= 0)
        {
            return result.ToArray();
        }

        // The indexes at both edges are clamped into 0..itemCount-1, so a rectangle reaching past
        // either end still yields a contiguous range.
        var startIndex = limitRange(getCombinedItemIndexAtX(dimensionInfosScaled, rectangle.Left), 0, itemCount - 1);
        var endIndex = limitRange(getCombinedItemIndexAtX(dimensionInfosScaled, rectangle.Right), 0, itemCount - 1);
        for (var index = startIndex; index <= endIndex; index++)
        {
            result.Add(index);
        }

        return result.ToArray();
    }

    private static int limitRange(int value, int minValue, int maxValue)
    {
        var result = Math.Min(maxValue, Math.Max(value, minValue));
        return result;
    }

    private static int getCombinedItemIndexAtX(DimensionInfosScaled dimensionInfosScaled, int x)
    {
        x -= dimensionInfosScaled.InnerControlPaddingLeft;
        var combinedItemWidth = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
        // Integer division: with padding 10, block 100 and spacing 20, x=250 gives 240/120 = 2.
        // Truncation toward zero maps x slightly left of the padding to 0.
        var result = x / combinedItemWidth;
        return result;
    }

    public static int GetCombinedItemStartX(DimensionInfosScaled dimensionInfosScaled, int index)
    {
        // Inverse of the index lookup: index 2 gives 10 + 120*2 = 250 with the same dimensions.
        var result = dimensionInfosScaled.InnerControlPaddingLeft + (((dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX) * index));
        return result;
    }
}
