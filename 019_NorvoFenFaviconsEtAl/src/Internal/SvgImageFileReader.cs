/*
 * Parses an SVG document and renders it through BitmapFileReader, which fits the raster into the
 * requested size.
 */
using System.Drawing;
using Svg;

namespace NorvoFen.FaviconsEtAl.Internal;

internal sealed class SvgImageFileReader : IImageFileReader
{
    private SvgDocument _svgImage;

    public SvgImageFileReader(FileStream svgFile)
    {
        ReadFile(svgFile);
    }

    public Bitmap GenerateBitmap(int width, int height, int bpp, int scale)
    {
        if (_svgImage == null) return null;

        var svgWidth = _svgImage.Width.Value;
        var svgHeight = _svgImage.Height.Value;
        const float neededWidth = 1024f;
        // Widths below 1024 are scaled up with the aspect ratio kept, so 16x8 renders at 1024x512;
        // wider documents render at their own size.
        if (svgWidth < neededWidth)
        {
            var factor = neededWidth / svgWidth;
            svgWidth = neededWidth;
            svgHeight *= factor;
        }

        return new BitmapFileReader(_svgImage.Draw((int)svgWidth, (int)svgHeight)).GenerateBitmap(width, height, bpp, scale);
    }

    private void ReadFile(FileStream svgFile)
    {
        _svgImage = SvgDocument.Open<SvgDocument>(svgFile);
    }
}
