// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Imaging.SvgHelper / SvgHelperRenderInformation of the
// maker's library (written from their callers): renders SVG files to bitmaps through the Svg package,
// optionally at a given size, scaled, and coloured in one colour.
using System.Drawing;
using Svg;

namespace Zeta.VoyagerLibrary.Core.Tools.Imaging;

public sealed class SvgHelperRenderInformation
{
    /// <summary>
    /// Size of the rendered bitmap; the document's own size when not set.
    /// </summary>
    public Size? Size { get; set; }

    /// <summary>
    /// Factor on the rendered size (e.g. the DPI scale of a control).
    /// </summary>
    public double ScaleFactor { get; set; } = 1.0;

    /// <summary>
    /// Paints every filled and stroked shape in this colour.
    /// </summary>
    public Color? Colorize { get; set; }
}

public static class SvgHelper
{
    public static bool IsSvgImage(string? filePath)
        => !string.IsNullOrEmpty(filePath) && string.Equals(Path.GetExtension(filePath), @".svg", StringComparison.OrdinalIgnoreCase);

    public static bool IsSvgImage(this FileInfo? file) => IsSvgImage(file?.FullName);

    /// <summary>
    /// The document's size in pixels (its view box where it has no width and height).
    /// </summary>
    public static Size GetSvgDimensions(string filePath)
    {
        var document = SvgDocument.Open<SvgDocument>(filePath);
        var size = document.GetDimensions();
        return new Size((int)Math.Round(size.Width), (int)Math.Round(size.Height));
    }

    public static Size GetSvgDimensions(FileInfo file) => GetSvgDimensions(file.FullName);

    public static Image RenderSvgToImage(string filePath, SvgHelperRenderInformation? information = null)
        => RenderSvgToImage(SvgDocument.Open<SvgDocument>(filePath), information);

    public static Image RenderSvgToImage(FileInfo file, SvgHelperRenderInformation? information = null)
        => RenderSvgToImage(file.FullName, information);

    /// <summary>
    /// Renders SVG data held in memory (e.g. an embedded resource).
    /// </summary>
    public static Image RenderSvgToImage(byte[] svgData, SvgHelperRenderInformation? information = null)
    {
        using var stream = new MemoryStream(svgData);
        return RenderSvgToImage(SvgDocument.Open<SvgDocument>(stream), information);
    }

    public static Image RenderSvgToImage(SvgDocument document, SvgHelperRenderInformation? information = null)
    {
        information ??= new SvgHelperRenderInformation();

        if (information.Colorize is { } color)
        {
            var server = new SvgColourServer(color);
            foreach (var element in document.Descendants().OfType<SvgVisualElement>())
            {
                if (element.Fill != null && element.Fill != SvgPaintServer.None) element.Fill = server;
                if (element.Stroke != null && element.Stroke != SvgPaintServer.None) element.Stroke = server;
            }
        }

        var ownSize = document.GetDimensions();
        var size = information.Size ?? new Size((int)Math.Round(ownSize.Width), (int)Math.Round(ownSize.Height));
        var width = Math.Max(1, (int)Math.Round(size.Width * information.ScaleFactor));
        var height = Math.Max(1, (int)Math.Round(size.Height * information.ScaleFactor));
        var bitmap = document.Draw(width, height);
        // 96 DPI, as GDI+ gives a new bitmap on Windows (libgdiplus leaves the rendered one at 0).
        bitmap.SetResolution(96, 96);
        return bitmap;
    }
}
