/*
 * Holds the border and white colors the skin supplies for the gradient selector, read through
 * DimensionInfos.Colors.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions
{
	public sealed class MyGradientSelectionColors
	{
		public Color GradientBorderColor { get; set; }
		public Color GradientWhiteColor { get; set; }
	}
}
