/*
 * Finds the selected item among the header wrappers and builds a hit-test result for an item by
 * array position, for keyboard navigation.
 */
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;

internal static class SelectionHelper
{
    /// <summary>
    /// Returns the Index of the first wrapper flagged Selected; with none flagged it returns 0, or
    /// -1 for an empty array.
    /// </summary>
    public static int GetSelectedLayoutIndex(BackendHeaderItemWrapper?[] infos)
    {
        foreach (BackendHeaderItemWrapper? layout in infos)
        {
            if (layout != null && layout.State.HasFlag(ItemState.Selected))
            {
                return layout.Index;
            }
        }
        if (infos.Length == 0)
        {
            return -1;
        }
        return 0;
    }

    public static HitTestResult MakeHiInfoForIndex(int index, BackendHeaderItemWrapper[] infos)
    {
        return new HitTestResult
        {
            Layout = infos[index]
        };
    }
}
