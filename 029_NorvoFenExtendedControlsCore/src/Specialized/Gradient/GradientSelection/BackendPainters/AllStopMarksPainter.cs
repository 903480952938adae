/*
 * Paints each stop-mark wrapper in list order by handing it to OneStopMarkPainter.Paint with the
 * same graphics, clip and total width, so later marks draw over earlier ones where they overlap.
 */
using System.Drawing;

using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendPainters;

internal static class AllStopMarksPainter
{
    public static void Paint(Control owner,
                             Graphics graphics,
                             Rectangle clipRectangle,
                             int totalWidth,
                             IEnumerable<BackendStopMarkWrapper>? stopMarks)
    {
        // A null sequence paints nothing; the control passes its list before AddStopMarks has
        // created it.
        if (stopMarks == null)
        {
            return;
        }

        foreach (BackendStopMarkWrapper info in stopMarks)
        {
            OneStopMarkPainter.Paint(owner,
                                     graphics,
                                     clipRectangle,
                                     totalWidth,
                                     info);
        }
    }
}
