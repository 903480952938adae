/*
 * Support for keyboard navigation: finding the selected widget's index and wrapping a widget as a
 * hit-test result for the click path.
 */
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;

internal static class SelectionHelper
{
    /// <summary>
    /// Returns the Index of the first widget flagged Selected. With none selected it returns 0, or
    /// -1 for an empty array.
    /// </summary>
    public static int GetSelectedWidgetIndex(BackendWidgetInfoWrapper[] infos)
    {
        foreach (var widget in infos)
        {
            if (widget.State.HasFlag(ItemState.Selected))
            {
                return widget.Index;
            }
        }

        return infos.Length == 0 ? -1 : 0;
    }

    public static HitTestResult MakeHitInfoForIndex(int index, BackendWidgetInfoWrapper[] infos)
    {
        // index must lie within infos, or the array access throws.
        return MakeHitInfoForWidget(infos[index]);
    }

    public static HitTestResult MakeHitInfoForWidget(BackendWidgetInfoWrapper widget)
    {
        return new HitTestResult()
        {
            Widget = widget
        };
    }
}
