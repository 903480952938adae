/*
 * Finds the selected index in an array of layout wrappers and builds a hit-test result for a given
 * index; used for keyboard selection.
 */
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;

internal static class SelectionHelper
{
    public static int GetSelectedLayoutIndex(BackendLayoutWrapper[] infos)
    {
        foreach (var f in infos.Where(l => l.State.HasFlag(ItemState.Selected)))
        {
            return f.Index;
        }

        // With no selected item, this falls back to the first item, or to -1 when the array is
        // empty.
        return infos.Length == 0 ? -1 : 0;
    }

    public static HitTestResult MakeHitInfoForIndex(int index, BackendLayoutWrapper[] infos)
    {
        // The index must be within the array; an index out of range throws
        // IndexOutOfRangeException.
        var hit = new HitTestResult
        {
            Layout = infos[index],
        };
        return hit;
    }
}
