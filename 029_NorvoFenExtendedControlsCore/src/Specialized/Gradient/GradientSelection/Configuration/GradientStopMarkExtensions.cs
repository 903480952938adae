/*
 * Makes a new stop mark with the same color, position and tag; the tag object itself is shared
 * between both marks.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;

internal static class GradientStopMarkExtensions
{
    public static GradientStopMark Clone(this GradientStopMark stopMark)
    {
        return new GradientStopMark()
        {
            Color = stopMark.Color,
            PercentagePosition = stopMark.PercentagePosition,
            Tag = stopMark.Tag,
        };
    }
}
