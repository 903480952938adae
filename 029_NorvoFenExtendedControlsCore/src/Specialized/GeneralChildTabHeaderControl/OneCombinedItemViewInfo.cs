/*
 * Thin wrappers over OneHeaderItemViewInfo.CalcDrawRectangle. HitTest returns the first item whose
 * rectangle contains the point, or a result with a null Layout when nothing matches or there are
 * no items. GetHitItemRect returns one item's rectangle, which the control uses for targeted
 * invalidation.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

internal static class OneCombinedItemViewInfo
{
    public static HitTestResult HitTest(Control owner, Point location, BackendHeaderItemWrapper[]? infos, Size clientSize, DimensionInfos dimensionInfos)
    {
        var result = new HitTestResult();
        if (infos != null)
        {
            // Each candidate's rectangle is recomputed from scratch.
            result.Layout = infos.FirstOrDefault(
                l => OneHeaderItemViewInfo.CalcDrawRectangle(
                        owner,
                        infos,
                        clientSize.Width,
                        l,
                        dimensionInfos).Contains(location));
        }
        return result;
    }

    public static Rectangle GetHitItemRect(Control owner, BackendHeaderItemWrapper[] all, int totalWidth, BackendHeaderItemWrapper layout, DimensionInfos dimensionInfos)
    {
        return OneHeaderItemViewInfo.CalcDrawRectangle(
                        owner,
                        all,
                        totalWidth,
                        layout,
                        dimensionInfos);
    }
}
