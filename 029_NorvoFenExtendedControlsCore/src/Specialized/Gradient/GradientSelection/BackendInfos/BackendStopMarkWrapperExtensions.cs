/*
 * Gives stop mark wrappers their on-screen rectangle and a value comparison used to detect hover
 * changes. Equality compares color and position rather than references, so two distinct wrappers
 * holding equal stops count as the same.
 */
using System;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;

internal static class BackendStopMarkWrapperExtensions
{
	/// <summary>
	/// Centres the mark on its percentage within the width minus both paddings, then shifts left by
	/// half the mark width; the top sits just below the gradient area. Example: width 200, paddings
	/// 8, position 25% and mark width 16 give centre 8 + 46 = 54 and left 46. A null wrapper or
	/// stop yields left 0.
	/// </summary>
	public static Rectangle GetDrawRect(this BackendStopMarkWrapper stopMark, Control owner, int totalWidth)
	{
		var dimInfos = DimensionInfos.GetScaled(owner);

		totalWidth -= (dimInfos.GradientAreaPaddingLeft + dimInfos.GradientAreaPaddingRight);
		float? centerOfStopMark = (float?)(dimInfos.GradientAreaPaddingLeft + (stopMark?.UnderlyingStopMark
			?.PercentagePosition / 100f) * totalWidth);
		float? drawRectLeft =(float?)(centerOfStopMark - (dimInfos.StopMarkWidth / 2f));

		return new Rectangle((int)drawRectLeft.GetValueOrDefault(), dimInfos.GradientAreaOuterHeight + dimInfos.DistanceGradientToStopMark,
			dimInfos.StopMarkWidth, dimInfos.StopMarkHeight);
	}

	private static bool IsEmpty(this BackendStopMarkWrapper one)
	{
		return (one?.UnderlyingStopMark == null);
	}

	private static bool IsEmpty(this GradientStopMark one)
	{
		return (one == null);
	}

	public static bool IsEqualTo(this BackendStopMarkWrapper one, BackendStopMarkWrapper two)
	{
		if (one.IsEmpty() && two.IsEmpty())
		{
			return true;
		}

		if (one.IsEmpty() || two.IsEmpty())
		{
			return false;
		}

		return one.IsEqualTo(two.UnderlyingStopMark);
	}

	private static bool IsEqualTo(this BackendStopMarkWrapper one, GradientStopMark two)
	{
		if (one.IsEmpty() && two.IsEmpty())
		{
			return true;
		}

		if (one.IsEmpty() || two.IsEmpty())
		{
			return false;
		}

		// Positions closer than 0.001 percent count as equal, so float differences below that do
		// not register as a change.
		return (one.UnderlyingStopMark?.Color == two.Color &&
				Math.Abs(one.UnderlyingStopMark.PercentagePosition - two.PercentagePosition) < 0.001f);
	}


	public static  bool WasChanged(this BackendStopMarkWrapper before, BackendStopMarkWrapper after)
	{
		return !before.IsEqualTo(after);
	}

	public static  bool WasChanged(this BackendStopMarkWrapper before, GradientStopMark after)
	{
		return !before.IsEqualTo(after);
	}
}
