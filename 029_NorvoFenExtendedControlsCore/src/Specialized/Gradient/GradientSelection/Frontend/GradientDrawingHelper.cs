/*
 * Draws a gradient on any Graphics: a checkerboard, the background color, the gradient and a
 * border inside the given rectangle. The stop marks are expected in position order.
 */
using System.Drawing;

using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendPainters;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend;

public static class GradientDrawingHelper
{
    public static void DrawGradient(Graphics graphics, Rectangle rect, GradientStopMark[] stopMarks, Color backgroundColor)
    {
        GradientPainter.CorePaint(graphics, rect, stopMarks, backgroundColor);
    }
}
