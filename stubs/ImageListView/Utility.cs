// Stand-in for Manina.Windows.Forms.Utility of the ImageListView library (written from its callers).
using System.Drawing;

namespace Manina.Windows.Forms;

public static class Utility
{
    /// <summary>
    /// The bounds of the image scaled down (never up) to fit the given rectangle, keeping its aspect
    /// ratio, centred in it.
    /// </summary>
    public static Rectangle GetSizedImageBounds(Image image, Rectangle fit)
    {
        if (image == null || image.Width <= 0 || image.Height <= 0 || fit.Width <= 0 || fit.Height <= 0)
        {
            return Rectangle.Empty;
        }

        var scale = Math.Min(1.0, Math.Min((double)fit.Width / image.Width, (double)fit.Height / image.Height));
        var width = Math.Max(1, (int)Math.Round(image.Width * scale));
        var height = Math.Max(1, (int)Math.Round(image.Height * scale));
        return new Rectangle(fit.Left + (fit.Width - width) / 2, fit.Top + (fit.Height - height) / 2, width, height);
    }
}
