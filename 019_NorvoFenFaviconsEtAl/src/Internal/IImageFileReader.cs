/*
 * Contract for rendering a source into a bitmap of a given size, depth and scale.
 */
using System.Drawing;

namespace NorvoFen.FaviconsEtAl.Internal;

internal interface IImageFileReader
{
    Bitmap GenerateBitmap(int width, int height, int bpp, int scale);
}
