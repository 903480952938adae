/*
 * Fills the gradient strip. Paint works out the strip rectangle from the owner's scaled padding
 * and height, skips the work when the clip misses that rectangle, and unwraps the stop marks for
 * CorePaint. CorePaint layers a checkerboard, an optional solid color, the interpolated gradient
 * and a one-pixel border, and GradientDrawingHelper also calls it to draw outside the control.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendPainters;

internal static class GradientPainter
{
    public static void Paint(Control owner,
                             Graphics graphics,
                             Rectangle clipRectangle,
                             int totalWidth,
                             IEnumerable<BackendStopMarkWrapper>? stopMarks)
    {
        DimensionInfosScaled actual = DimensionInfos.GetScaled(owner);

        // The strip spans the width minus the left and right padding, from the top down to the
        // gradient's outer height; a width of 300 with paddings of 8 and 8 gives x 8 and width
        // 284.
        Rectangle drawRect = new Rectangle(actual.GradientAreaPaddingLeft, 0,
                                           totalWidth - actual.GradientAreaPaddingLeft - actual.GradientAreaPaddingRight,
                                           actual.GradientAreaOuterHeight);

        if (!clipRectangle.IntersectsWith(drawRect))
        {
            return;
        }

        CorePaint(graphics, drawRect, stopMarks?.Select(s => s?.UnderlyingStopMark).ToList() ?? new List<GradientStopMark>(), null);
    }

    public static void CorePaint(Graphics graphics, Rectangle drawRect, IList<GradientStopMark> stopMarks, Color? backgroundColor)
    {
        // The checkerboard goes down first so semi-transparent stop colors show it through the
        // gradient.
        using (TextureBrush brushBgr = new TextureBrush(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.CheckerboardSkinned))
        {
            graphics.FillRectangle(brushBgr, drawRect);
        }

        if (backgroundColor.HasValue)
        {
            graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(backgroundColor.Value), drawRect);
        }

        if (stopMarks != null && stopMarks.Any())
        {
            // Copies of the first and last marks are pinned to 0% and 100% because
            // InterpolationColors needs positions that start at 0 and end at 1. Red at 20% and
            // blue at 70% become red, red, blue, blue at 0, 0.2, 0.7 and 1. The list must already
            // be in position order.
            GradientStopMark first = stopMarks.First().Clone();
            first.PercentagePosition = 0;

            GradientStopMark last = stopMarks.Last().Clone();
            last.PercentagePosition = 100;

            List<GradientStopMark> newStopMarks = [first];

            newStopMarks.AddRange(stopMarks);

            newStopMarks.Add(last);

            List<Color> colors = new List<Color>();
            List<float> positions = new List<float>();

            foreach (GradientStopMark one in newStopMarks)
            {
                float perc = one.PercentagePosition / 100.0f;

                colors.Add(one.Color);
                positions.Add(perc);
            }

            ColorBlend blend = new ColorBlend()
            {
                Colors = colors.ToArray(),
                Positions = positions.ToArray(),
            };

            // The blend replaces the brush's two end colors; the left-to-right line only sets the
            // direction.
            using (LinearGradientBrush gb = new LinearGradientBrush(new Point(drawRect.Left, drawRect.Top),
                                                                    new Point(drawRect.Right, drawRect.Top),
                                                                    first.Color,
                                                                    last.Color))
            {
                gb.InterpolationColors = blend;

                graphics.FillRectangle(gb, drawRect);
            }
        }

        // One pixel comes off the width and height because DrawRectangle with a one-pixel pen
        // covers width plus one pixels, which would put the border past the strip.
        Rectangle drawRectCleared = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width - 1, drawRect.Height - 1);

        graphics.DrawRectangle(ProducerSkinManager.Instance.GetUntranslatedPen(DimensionInfos.Colors.GradientBorderColor, 1.0f), drawRectCleared);
    }
}
