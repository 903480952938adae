/*
 * Snaps each axis of a size to the ideal size only when it falls short by exactly the tolerance,
 * absorbing truncation from zoom calculations.
 */
using System.Drawing;

namespace NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

internal static class RoundingHelper
{
	public static Size RoundTolerant(this Size sizeToRound, Size idealSize, int tolerance = 1)
	{
		// With the default tolerance of 1 and an ideal of 100, 99 becomes 100, while 98 or 101
		// stay unchanged.
		if (sizeToRound.Width == idealSize.Width - tolerance)
		{
			sizeToRound.Width = idealSize.Width;
		}
		if (sizeToRound.Height == idealSize.Height - tolerance)
		{
			sizeToRound.Height = idealSize.Height;
		}
		return sizeToRound;
	}
}
