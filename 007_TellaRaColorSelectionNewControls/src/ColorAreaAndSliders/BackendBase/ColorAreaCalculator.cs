/*
 * Maps a pointer position in the color area to hue along X (0 to 360) and saturation along Y (0 to
 * 100, bottom is 0), keeping the selected lightness and alpha. Positions outside the area are
 * clamped to the nearest edge value, so dragging past the area still yields a valid color.
 */
using System.Drawing;
using System.Windows.Forms;

using TellaRa.Colors;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendBase;

internal static class ColorAreaCalculator
{
   public const double XScale = 360;
   public const double YScale = 100;

   public static HslColor CalculateColor(Control owner, HslColor selectedColor, Point location)
   {
      Point relativLocation = makeRelativeLocation(owner, location);

      // With a scaled width of 200 each pixel is 1.8 degrees, so X = padding + 100 gives hue 180.
      double x = XScale / DimensionInfos.ScaleForDpi(owner).ColorAreaWidth;
      double y = YScale / DimensionInfos.ScaleForDpi(owner).ColorAreaHeight;

      HslColor hslColor = selectedColor.ToHslColor();

      return new(
         limit(relativLocation.X * x, 0, XScale),
         limit(relativLocation.Y * y, 0, YScale),
         hslColor.PreciseLight,
         hslColor.Alpha);
   }

   private static double limit(double i, double lower, double upper)
   {
      return i < lower ? lower : i > upper ? upper : i;
   }

   private static Point makeRelativeLocation(Control owner, Point location)
   {
      // Y is flipped: the top edge at Y = padding gives ColorAreaHeight (full saturation), and the
      // bottom edge at padding + ColorAreaHeight gives 0.
      return new(
         location.X - DimensionInfos.ScaleForDpi(owner).ControlPadding,
         DimensionInfos.ScaleForDpi(owner).ColorAreaHeight - location.Y +
         DimensionInfos.ScaleForDpi(owner).ControlPadding);
   }
}
