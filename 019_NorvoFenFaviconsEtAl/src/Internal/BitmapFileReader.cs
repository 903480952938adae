/*
 * Wraps one GDI+ bitmap, which is loaded from a path or a stream or taken as given, and renders
 * copies of it fitted into a requested size on a transparent canvas. The finalizer disposes the
 * held bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace NorvoFen.FaviconsEtAl.Internal;

internal sealed class BitmapFileReader : IImageFileReader
{
    private Bitmap _bitmap;

    public BitmapFileReader(string filePath)
    {
        var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        ReadFile(stream);
        stream.Close();
    }

    /// <summary>
    /// The stream is not closed here; its owner keeps it.
    /// </summary>
    public BitmapFileReader(FileStream imgFile)
    {
        ReadFile(imgFile);
    }

    ~BitmapFileReader()
    {
        _bitmap?.Dispose();
    }

    public BitmapFileReader(Bitmap bitmap)
    {
        // The bitmap is kept, not copied, and its resolution may be changed in place.
        _bitmap = bitmap;
        // libgdiplus (Linux) gives bitmaps drawn in memory 0 DPI, which GenerateBitmap cannot copy.
        if (_bitmap.HorizontalResolution <= 0 || _bitmap.VerticalResolution <= 0) _bitmap.SetResolution(96f, 96f);
    }

    /// <summary>
    /// bpp is ignored. The same size gives a plain copy; any other size is scaled to fit with its
    /// aspect ratio kept and then centered. For example, 200x100 into 32x32: minScale 0.16 gives
    /// 32x16, drawn at offset (0, 8).
    /// </summary>
    public Bitmap GenerateBitmap(int width, int height, int bpp, int scale)
    {
        if (_bitmap == null) return null;

        Bitmap tmp;
        if (_bitmap.Width == width && _bitmap.Height == height)
            tmp = new Bitmap(_bitmap);
        else
        {
            var widthScale = width / (double)_bitmap.Width;
            var heightScale = height / (double)_bitmap.Height;
            var minScale = widthScale < heightScale ? widthScale : heightScale;

            var newWidth = (int)(_bitmap.Width * minScale);
            var newHeight = (int)(_bitmap.Height * minScale);

            var offsetX = -(int)((newWidth - width) / 2.0);
            var offsetY = -(int)((newHeight - height) / 2.0);

            var rect = new Rectangle(offsetX, offsetY, newWidth, newHeight);

            var tmpBmp = new Bitmap(width, height);
            var g = Graphics.FromImage(tmpBmp);
            var imgAttr = new ImageAttributes();

            // Mirrored tiling keeps edge pixels from blending with empty space during resampling.
            imgAttr.SetWrapMode(WrapMode.TileFlipXY);
            var transparentColor = Color.FromArgb(0, 0, 0, 0);

            tmpBmp.SetResolution(_bitmap.HorizontalResolution, _bitmap.VerticalResolution);

            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // SourceCopy makes the fill and the draw replace pixels, alpha included, instead of
            // blending over them.
            g.CompositingMode = CompositingMode.SourceCopy;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.FillRectangle(new SolidBrush(transparentColor), new Rectangle(0, 0, width, height));
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawImage(_bitmap, rect, 0, 0, _bitmap.Width, _bitmap.Height, GraphicsUnit.Pixel, imgAttr);

            tmp = tmpBmp;
        }

        // Both paths end at a resolution of scale × 72 DPI, which is 72 for scale 1.
        tmp.SetResolution(scale * 72.0f, scale * 72.0f);
        return tmp;
    }

    private void ReadFile(FileStream imgFile)
    {
        // The start position is saved so that the fallback reads from the same point after a
        // failed first attempt.
        var pos = imgFile.Position;
        Bitmap tmp;
        try
        {
            tmp = new Bitmap(imgFile, true);
        }
        catch (ArgumentException)
        {
            tmp = null;
        }

        if (tmp == null)
        {
            imgFile.Seek(pos, SeekOrigin.Begin);
            tmp = (Bitmap)Image.FromStream(imgFile);
        }

        _bitmap = tmp;
    }
}
