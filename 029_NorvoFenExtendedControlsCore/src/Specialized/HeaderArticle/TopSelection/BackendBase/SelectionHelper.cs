/*
 * Reads the current selection from the wrappers' Selected flags and builds a hit-test result for a
 * given position. Together these let keyboard navigation reuse the mouse-click path.
 */
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase;

internal static class SelectionHelper
{
  /// <summary>
  /// Returns the Index of the first selected wrapper. With none selected it falls back to 0, or to
  /// -1 when the array is empty.
  /// </summary>
  public static int GetSelectedLayoutIndex(
    BackendHeaderItemWrapper[] infos)
  {
    foreach (var el in infos)
    {
      if (el.State.HasFlag(
            ItemState.Selected))
      {
        return el.Index;
      }
    }

    if (infos.Length == 0)
    {
      return -1;
    }

    return 0;
  }

  /// <summary>
  /// The index is used directly as an array position and must be in range. Only Layout is set on
  /// the result.
  /// </summary>
  public static HitTestResult MakeHiInfoForIndex(
    int index,
    BackendHeaderItemWrapper[] infos)
  {
    return new HitTestResult
    {
      Layout = infos[index]
    };
  }
}
