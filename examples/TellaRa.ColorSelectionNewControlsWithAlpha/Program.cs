// Example: a colour surface set to a colour given as hex (default #3366CC80); prints the colour as
// HSL and paints the surface (area, lightness and alpha sliders) into surface.png.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using TellaRa.Colors;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.Frontend;

var hex = args.Length > 0 ? args[0] : "#3366CC80";
var argb = Convert.ToUInt32(hex.TrimStart('#'), 16);
var color = hex.Length > 7
    ? Color.FromArgb((int)(argb & 0xFF), (int)(argb >> 24), (int)((argb >> 16) & 0xFF), (int)((argb >> 8) & 0xFF))
    : Color.FromArgb(255, Color.FromArgb((int)argb));

using var surface = new ColorSelectSurfaceControl { Size = new Size(300, 230), BackColor = Color.White };
surface.SelectedColorChanged += (_, _) => Console.WriteLine($"changed: {surface.SelectedColor}");
surface.SelectedColor = color;

var hsl = HslColor.FromColor(surface.SelectedColor);
Console.WriteLine($"hue {hsl.PreciseHue:0.#}, saturation {hsl.PreciseSaturation:0.#}, lightness {hsl.PreciseLight:0.#}, alpha {hsl.Alpha}");

using var bitmap = new Bitmap(surface.Width, surface.Height);
surface.DrawToBitmap(bitmap, new Rectangle(Point.Empty, surface.Size));
bitmap.Save("surface.png", ImageFormat.Png);
Console.WriteLine($"surface.png written, pixel at colour area centre: {bitmap.GetPixel(110, 110)}");
