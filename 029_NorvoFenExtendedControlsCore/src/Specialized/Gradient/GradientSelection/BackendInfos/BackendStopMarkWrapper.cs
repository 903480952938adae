/*
 * Pairs a gradient stop with the view state the controller and painter use: Hover and Pressed
 * flags in State, plus a free Tag.
 */
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos
{
	internal class BackendStopMarkWrapper
	{
		public GradientStopMark UnderlyingStopMark { get; set; }
		public object Tag { get; set; }
		public StopMarkState State { get; set; }
	}
}
