/*
 * Carries one hit-test outcome: the tested point, which of the two areas it fell in, and the stop
 * mark under it, or null.
 */
using System.Drawing;

using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;

internal sealed class HitTestResult
{
    public Point Location { get; init; }

    public bool IsOnGradientArea { get; set; }
    public bool IsOnStopMarkArea { get; set; }

    public BackendStopMarkWrapper? StopMark { get; set; }
}
