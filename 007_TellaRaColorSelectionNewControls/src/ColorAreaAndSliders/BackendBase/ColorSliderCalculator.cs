/*
 * Maps a pointer position on the lightness slider to a color with the selected hue, saturation and
 * alpha and a new lightness from 0 to 100, inverted so the top is 100 and clamped outside the
 * slider.
 */
using System.Drawing;
using System.Windows.Forms;

using TellaRa.Colors;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendBase;

internal static class ColorSliderCalculator
{
   public const double Scale = 100;

   public static HslColor CalculateColor(Control owner, HslColor selectedColor, Point location)
   {
      int relativY = makeRelativeLocation(owner, location);

      double y = Scale / DimensionInfos.ScaleForDpi(owner).ColorSliderHeight;

      // With height 200, a point 50 pixels below the padding gives 100 - 25 = 75; unlike alpha,
      // the lightness stays fractional.
      double dy = limit(Scale - (relativY * y), 0, Scale); // invertiert

      HslColor hslColor = selectedColor.ToHslColor();

      return new(hslColor.PreciseHue, hslColor.PreciseSaturation, dy, hslColor.Alpha);
   }

   private static double limit(double i, double lower, double upper)
   {
      return i < lower ? lower : i > upper ? upper : i;
   }

   private static int makeRelativeLocation(Control owner, Point location)
   {
      return location.Y - DimensionInfos.ScaleForDpi(owner).ControlPadding; // arbitrary selection (not screen-chord)
   }
}
