using System;
using System.Drawing;

namespace TellaRa.Colors;

/// <summary>
/// A colour as hue (0 to 360), saturation (0 to 100), lightness (0 to 100) and alpha (0 to 255).
/// Also used by the main program's colour selection.
/// </summary>
public readonly struct HslColor
{
   public HslColor(double hue, double saturation, double light, int alpha)
   {
      PreciseHue = hue;
      PreciseSaturation = saturation;
      PreciseLight = light;
      Alpha = alpha;
   }

   public double PreciseHue { get; }
   public double PreciseSaturation { get; }
   public double PreciseLight { get; }
   public int Alpha { get; }

   public HslColor ToHslColor() => this;

   public static HslColor FromColor(Color color)
   {
      double r = color.R / 255d, g = color.G / 255d, b = color.B / 255d;
      double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
      double l = (max + min) / 2, h = 0, s = 0, d = max - min;

      if (d > 0)
      {
         s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
         if (max == r) h = (g - b) / d + (g < b ? 6 : 0);
         else if (max == g) h = (b - r) / d + 2;
         else h = (r - g) / d + 4;
         h *= 60;
      }

      return new(h, s * 100, l * 100, color.A);
   }

   public Color ToColor()
   {
      double h = (PreciseHue % 360 + 360) % 360 / 360, s = PreciseSaturation / 100, l = PreciseLight / 100;
      double r = l, g = l, b = l;

      if (s > 0)
      {
         double q = l < 0.5 ? l * (1 + s) : l + s - l * s, p = 2 * l - q;
         r = hueToRgb(p, q, h + 1d / 3);
         g = hueToRgb(p, q, h);
         b = hueToRgb(p, q, h - 1d / 3);
      }

      return Color.FromArgb(clamp(Alpha), clamp((int)Math.Round(r * 255)), clamp((int)Math.Round(g * 255)), clamp((int)Math.Round(b * 255)));
   }

   private static double hueToRgb(double p, double q, double t)
   {
      if (t < 0) t += 1;
      if (t > 1) t -= 1;
      if (t < 1d / 6) return p + (q - p) * 6 * t;
      if (t < 1d / 2) return q;
      if (t < 2d / 3) return p + (q - p) * (2d / 3 - t) * 6;
      return p;
   }

   private static int clamp(int v) => v < 0 ? 0 : v > 255 ? 255 : v;
}

public static class HslColorExtensions
{
   public static HslColor ToHslColor(this Color color) => HslColor.FromColor(color);
}
