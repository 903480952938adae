/*
 * Converts horizontal pixel positions to tab item indexes and back, treating the items as a row of
 * equal blocks that follows a left padding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendBase
{
	internal static class HitTestHelper
	{
		#region GetCombinedItemIndexesInRect
		/// <summary>
		/// Clamps the item indexes under the rectangle's left and right edges to the valid range
		/// and returns every index between them.
		/// </summary>
		public static IEnumerable<int> GetCombinedItemIndexesInRect(
			Control owner,
			Rectangle rectangle,
			int itemCount
		)
		{
			// simplification, not exact
			var result = new List<int>();
			var scaled = DimensionInfos.GetScaled(owner);

			var startIndex = limitRange(
				getCombinedItemIndexAtX(scaled, rectangle.Left),
				0, itemCount - 1
			);
			// With itemCount 0 the upper bound is -1 and the clamp returns -1 for both ends, so the
			// loop is skipped to give an empty list.
			var endIndex = limitRange(
				getCombinedItemIndexAtX(scaled, rectangle.Right),
				0, itemCount - 1
			);
			if (itemCount > 0)
				for (var ii = startIndex; ii <= endIndex; ii++)
					result.Add(ii);

			return result.ToArray();
		}

		private static int limitRange(int value, int minValue, int maxValue)
		{
			return Math.Min(maxValue, Math.Max(value, minValue));
		}

		/// <summary>
		/// Removes the padding and divides by block width plus gap. With padding 8, width 90 and
		/// gap 10, x = 208 gives 200 / 100 = 2; integer division truncates toward zero, so x = 3
		/// gives -5 / 100 = 0.
		/// </summary>
		private static int getCombinedItemIndexAtX(DimensionInfosScaled dimensionInfosScaled, int x)
		{
			x -= dimensionInfosScaled.InnerControlPaddingLeft;
			var width = (dimensionInfosScaled.OneLayoutBlockWidth)
				+ (dimensionInfosScaled.OneLayoutBlockDistanceX);
			return x / width;
		}

		/// <summary>
		/// Inverse of the index lookup: with the same numbers, index 2 starts at 8 + 2 * 100 = 208.
		/// </summary>
		public static int GetCombinedItemStartX(
			DimensionInfosScaled dimensionInfosScaled,
			int index
		)
		{
			return dimensionInfosScaled.InnerControlPaddingLeft
				+ (index * ((dimensionInfosScaled.OneLayoutBlockWidth)
					+ (dimensionInfosScaled.OneLayoutBlockDistanceX)));
		}
		#endregion
	}
}
