/*
 * Finds the selected tab item and builds hit-test results for keyboard navigation.
 */
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendBase
{
	internal static class SelectionHelper
	{
		/// <summary>
		/// Returns the Index of the first item flagged Selected. If none is flagged, it returns 0
		/// for a non-empty array and -1 for an empty one.
		/// </summary>
		public static int GetSelectedLayoutIndex(BackendTabItemWrapper[] infos)
		{
			foreach (var ii in infos)
			{
				if (ii.State.HasFlag(ItemState.Selected))
					return ii.Index;
			}

			return infos.Length > 0 ? 0 : -1;
		}

		public static HitTestResult MakeHiInfoForIndex(
			int index,
			BackendTabItemWrapper[] infos
		)
		{
			// Only Layout is set, so the other fields of the result keep their default values.
			return new HitTestResult { Layout = infos[index] };
		}
	}
}
