using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendBase;

internal static class SelectionHelper
{
    /// <summary>
    /// Returns the Index of the first selected layout. If nothing is selected it returns 0, or -1
    /// when the array is empty.
    /// </summary>
    public static int GetSelectedLayoutIndex(BackendLayoutWrapper[] infos)
    {
        foreach (var f in infos.Where(l => l.State.HasFlag(ItemState.Selected)))
        {
            return f.Index;
        }

        return infos.Length == 0 ? -1 : 0;
    }

    /// <summary>
    /// index must lie within infos, otherwise the array access throws.
    /// </summary>
    public static HitTestResult MakeHiInfoForIndex(int index, BackendLayoutWrapper[] infos)
    {
        return new HitTestResult
        {
            Layout = infos[index]
        };
    }
}
