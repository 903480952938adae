/*
 * Maps a pointer position on the alpha slider to a color that keeps the selected hue, saturation
 * and lightness and replaces only alpha, inverted so the top of the slider is fully opaque.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TellaRa.Colors;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendBase;

internal static class AlphaSliderCalculator
{
   public const double Scale = 255;

   public static HslColor CalculateColor(Control owner, HslColor selectedColor, Point location)
   {
      int relativY = makeRelativeLocation(owner, location);

      // Height 200 gives 1.275 alpha per pixel: a point 100 pixels below the padding yields 255 -
      // 127.5 = 127.5, which Convert.ToInt32 rounds to even, giving 128.
      double y = Scale / DimensionInfos.ScaleForDpi(owner).AlphaSliderHeight;

      double dy = limit(Scale - (relativY * y), 0, Scale); // invertiert
      HslColor hslColor = selectedColor.ToHslColor();

      return new(hslColor.PreciseHue, hslColor.PreciseSaturation, hslColor.PreciseLight, Convert.ToInt32(dy));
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
