using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace NorvoFen.Main.Project.Configuration;

/// <summary>
/// Draws the pictures of the image fields in the dialogs: the hover picture of a chosen image (the image,
/// dimmed, with a hint such as "click to change") and a placeholder picture with a text ("no image",
/// "drop image here").
/// </summary>
public static class LogoCanvasImageDrawingController
{
    /// <summary>The image in the given size, dimmed, with the text centred on it and a frame of the given width.</summary>
    public static Image DrawLogoImageHover(Image? image, Size size, string text, int borderWidth = 1)
    {
        var width = Math.Max(1, size.Width);
        var height = Math.Max(1, size.Height);
        var result = new Bitmap(width, height);
        using var g = Graphics.FromImage(result);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

        if (image != null) g.DrawImage(image, new Rectangle(0, 0, width, height));

        using (var dim = new SolidBrush(Color.FromArgb(140, Color.Black))) g.FillRectangle(dim, 0, 0, width, height);

        if (borderWidth > 0)
        {
            using var pen = new Pen(Color.White, borderWidth) { Alignment = PenAlignment.Inset };
            g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
        }

        drawCentredText(g, text, SystemFonts.DefaultFont.Size, GraphicsUnit.Point, Color.White, new Rectangle(0, 0, width, height));
        return result;
    }

    /// <summary>A picture of the given size in the back colour with the text centred in the fore colour; a dashed frame for a drop target.</summary>
    public static Image DrawTextImage(Color backColor, Color foreColor, float fontSize, Size size, string text, bool dashedBorder,
        GraphicsUnit fontUnit = GraphicsUnit.Point)
    {
        var width = Math.Max(1, size.Width);
        var height = Math.Max(1, size.Height);
        var result = new Bitmap(width, height);
        using var g = Graphics.FromImage(result);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
        g.Clear(backColor);

        if (dashedBorder)
        {
            using var pen = new Pen(foreColor, 2) { DashStyle = DashStyle.Dash, Alignment = PenAlignment.Inset };
            g.DrawRectangle(pen, 1, 1, width - 3, height - 3);
        }

        drawCentredText(g, text, fontSize, fontUnit, foreColor, new Rectangle(0, 0, width, height));
        return result;
    }

    private static void drawCentredText(Graphics g, string? text, float fontSize, GraphicsUnit fontUnit, Color color, Rectangle bounds)
    {
        if (string.IsNullOrEmpty(text)) return;
        using var font = new Font(SystemFonts.DefaultFont.FontFamily, fontSize > 0 ? fontSize : SystemFonts.DefaultFont.Size, fontUnit);
        using var brush = new SolidBrush(color);
        using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisWord };
        g.DrawString(text, font, brush, bounds, format);
    }
}
