/*
 * Sorts a point into one of two areas. Anything at or above the gradient's outer height is the
 * gradient area and anything lower is the stop-mark area. In the stop-mark area, the first wrapper
 * whose drawn rectangle spans the point's X becomes the hit mark.
 */
using System.Drawing;

using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;

internal static class FullViewInfo
{
    public static HitTestResult HitTest(Control owner,
                                        Point location,
                                        IEnumerable<BackendStopMarkWrapper>? stopMarks,
                                        int totalWidth)
    {
        HitTestResult result = new HitTestResult() { Location = location };

        DimensionInfosScaled actual = DimensionInfos.GetScaled(owner);

        if (location.Y <= actual.GradientAreaOuterHeight)
        {
            result.IsOnGradientArea = true;
        }
        else
        {
            result.IsOnStopMarkArea = true;

            if (stopMarks != null)
            {
                foreach (BackendStopMarkWrapper info in stopMarks)
                {
                    Rectangle drawRect = info.GetDrawRect(owner,
                                                          totalWidth);

                    // The left edge is inclusive and the right edge exclusive, so two adjacent
                    // marks can't both match. Only X is tested, and overlapping marks resolve to
                    // the one earliest in the list.
                    if (location.X >= drawRect.Left && location.X < drawRect.Right)
                    {
                        result.StopMark = info;
                        break;
                    }
                }
            }
        }

        return result;
    }
}
