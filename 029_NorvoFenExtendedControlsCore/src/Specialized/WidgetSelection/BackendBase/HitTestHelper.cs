/*
 * Maps vertical canvas positions to widget rows, and widget indexes to top-left positions, for a
 * layout of variable-height rows with a fixed number of widgets per row. Both directions walk the
 * row list from the top, adding each row's height plus the vertical widget spacing, with the top
 * scroll offset taken into account.
 */
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;

internal static class HitTestHelper
{
    /// <param name="rectangle">Berechnet anhand des Canvas-Bereichs. Ggfs. muss zunächst ein Scrolloffset addiert werden.</param>
    public static IEnumerable<int> GetCombinedItemIndexesInRect(
        Control owner,
        WidgetRowHeightInfo? rowHeights,
        Rectangle rectangle,
        int itemCount)
    {
        var result = new List<int>();

        var indexTop = getRowIndexAtY(owner, rowHeights, rectangle.Top);
        var indexBottom = getRowIndexAtY(owner, rowHeights, rectangle.Bottom);

        // Example: 4 widgets per row, rows 1 to 2 and 10 items give start 4 and ende 2*4+4=12,
        // which is clamped to 9, so the result is indexes 4 through 9. With zero items the upper
        // bound clamps to -1 and the result is empty.
        var start = indexTop * rowHeights?.WidthResult.NumberOfWidgetsInX;
        var startTruncated = Math.Max(0, limitRange(start ?? 0, 0, itemCount - 1));
        var ende = indexBottom * (rowHeights?.WidthResult.NumberOfWidgetsInX ?? 0) + (rowHeights?.WidthResult.NumberOfWidgetsInX ?? 0);
        var endeTruncated = limitRange(ende, 0, itemCount - 1);

        for (var i = startTruncated; i <= endeTruncated; i++)
        {
            result.Add(i);
        }

        return result.ToArray();
    }

    private static int limitRange(int value, int minValue, int maxValue)
    {
        return Math.Min(maxValue, Math.Max(value, minValue));
    }

    /// <summary>
    /// Returns the zero-based row containing y, or -1 without rows. Example: rows 100 high, spacing
    /// 10, ScrollOffsetTop 20 and y 150. y becomes 130; row 0 ends at 110; row 1 starts at 110,
    /// which is not past 130; the next start, 220, is past it, so the result is row 1.
    /// </summary>
    private static int getRowIndexAtY(Control owner, WidgetRowHeightInfo? rowHeights, int y)
    {
        // Ermittle dim Rows-Index 
        var dim = DimensionInfos.GetScaled(owner);

        y -= dim.ScrollOffsetTop;

        var currentY = 0;
        var actRow = -1;

        foreach (var actRowHeights in rowHeights?.RowHeights ?? Array.Empty<WidgetRowHeight>())
        {
            if ((currentY) > y)
            {
                break;
            }

            actRow++;
            currentY += actRowHeights.Height;
            currentY += dim.DistanceBetweenWidgetsY;
        }

        return actRow;
    }

    /// <summary>
    /// Counts indexes row by row, and each row resets x to the layout's left distance. Example: 3
    /// per row, width 50, spacing 5, index 4. Row 0 finishes without a match and adds its height
    /// plus spacing to y. Row 1 matches at its second slot, giving x = left + 55. Without rows the
    /// result is the scaled left distance and ScrollOffsetTop.
    /// </summary>
    public static Point GetCombinedItemStartPos(Control owner, WidgetRowHeightInfo? rowHeights, int index)
    {
        // Hier wird der Index des Bereichs errechnet, der bei Y=0 beginnt.
        // Eine neue Y-Position kann man sich erst dann ausrechnen, wenn man den Index links und den Index des 
        // ersten Elements im Box-Bereich kennt.
        var dim = DimensionInfos.GetScaled(owner);

        var distanceLeftStart = dim.DistanceLeftToWidget;
        var currentY = dim.ScrollOffsetTop;

        var actIndex = -1;

        foreach (var actRowHeights in rowHeights?.RowHeights ?? Array.Empty<WidgetRowHeight>())
        {
            var hasFound = false;

            distanceLeftStart = rowHeights?.WidthResult.DistanceLeftToWidget ?? 0;
            for (var i = 0; i < rowHeights?.WidthResult.NumberOfWidgetsInX; i++)
            {
                actIndex++;

                if (actIndex >= index)
                {
                    hasFound = true;
                    break;
                }

                distanceLeftStart += rowHeights.WidthResult.WidgetWidth;
                distanceLeftStart += rowHeights.WidthResult.DistanceBetweenWidgetsX;
            }

            if (hasFound)
            {
                break;
            }

            currentY += actRowHeights.Height;
            currentY += dim.DistanceBetweenWidgetsY;
        }

        return new Point(distanceLeftStart, currentY);
    }
}
