/*
 * Collects bitmaps with a target size and bit depth and writes them as one Windows icon file, or
 * picks and scales a stored one on request. AddIcon stores each image as 32-bit ARGB. WriteToFile
 * sorts the shared list and builds the 6-byte header and 16-byte directory entries in one memory
 * stream and the image data in another. It then writes both to the file in that order, so the
 * computed offsets match. Each image is stored as PNG or as an uncompressed bitmap with a 1-bit
 * transparency mask.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace NorvoFen.FaviconsEtAl.Internal;

public class IconFileReader : IImageFileReader
{
    /// <summary>
    /// Kept in insertion order until WriteToFile sorts it in place.
    /// </summary>
    private readonly List<IcoBitmap> _icons;

    public IconFileReader()
    {
        _icons = new List<IcoBitmap>();
    }

    /// <summary>
    /// Returns false and stores nothing when the bitmap size differs from width and height. bpp is
    /// only recorded here; the pixels stay 32-bit until WriteToFile.
    /// </summary>
    public bool AddIcon(Bitmap bitmap, int width, int height, int bpp)
    {
        if (bitmap.Width != width || bitmap.Height != height)
            return false;

        // Format convertion for bits per pixel.
        if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
        {
            var tmpBmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            var g = Graphics.FromImage(tmpBmp);
            tmpBmp.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            // SourceCopy carries the source alpha over unchanged instead of blending it onto the
            // empty canvas.
            g.CompositingMode = CompositingMode.SourceCopy;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.DrawImage(bitmap, 0, 0, width, height);

            bitmap = tmpBmp;
        }

        var icoBmp = new IcoBitmap(bitmap, width, height, bpp);
        _icons.Add(icoBmp);
        return true;
    }

    /// <summary>
    /// Header and image data go to separate memory streams, because each directory entry needs the
    /// offset of data that is written after all the entries.
    /// </summary>
    public void WriteToFile(string filePath, bool usingCompression)
    {
        var finalHeaders = new MemoryStream();
        var headerBinary = new BinaryWriter(finalHeaders);

        var imageData = new MemoryStream();
        var imageDataBinary = new BinaryWriter(imageData);

        var dir = new IconDir(_icons.Count);

        // Need to sort icons to be compatible with Explorer.
        _icons.Sort(CompareImagesByDWH);

        // Write icon directories.
        headerBinary.Write(dir.Reserved);
        headerBinary.Write(dir.Type);
        headerBinary.Write(dir.Count);

        // Writing images data and icon directory entries.
        foreach (var ico in _icons)
        {
            var entry = new IconDirEntry();
            // Only 32-bit images use PNG: from 64x64 up with compression, and only above 64
            // without it. For example, 64x64 is PNG when usingCompression is true and a bitmap
            // when it is false; 48x48 is never PNG.
            var usePngCompression = ico.BitsPerPixel == 32 &&
                                    (usingCompression && ico != null && ico.Width >= 64 && ico.Height >= 64 ||
                                     !usingCompression && ico != null && ico.Width > 64 && ico.Height > 64);

            // Offset of this image: 6 header bytes, 16 per entry, plus the data already written.
            // With three icons the first starts at 54; if it took 1000 bytes, the second starts at
            // 1054.
            var size = (int)(16 * dir.Count + imageData.Position + 6);

            if (ico.Bitmap.PixelFormat != PixelFormat.Format32bppArgb) throw new Exception($"Ungültiges Pixelformat „{ico.Bitmap.PixelFormat}“.");
            int bytesInRes;
            if (usePngCompression)
            {
                var startSize = imageData.Position;
                ico.Bitmap.Save(imageData, ImageFormat.Png);
                // The PNG length is how much the data stream grew.
                bytesInRes = (int)(imageData.Position - startSize);
            }
            else
            {
                var bPerPixel = ico.BitsPerPixel;
                var iWidth = ico.Width;
                var iHeight = ico.Height;

                // strideXor is a source row at 4 bytes per pixel. strideAnd is a color row at the
                // target depth and strideAndTransparency is a 1-bit mask row, both padded to 4
                // bytes. Width 48 at 4 bits gives 24 and 8 bytes.
                var strideXor = iWidth * 4;
                var strideAnd = IconRowBytes(iWidth * bPerPixel);
                var strideAndTransparency = IconRowBytes(iWidth);

                // Mask row length in bits, padding included; it is used to address single mask
                // bits.
                var iImageWidth8 = strideAndTransparency * 8;
                var destSizeXor = iHeight * strideXor;
                var destSizeAnd = iHeight * strideAndTransparency;
                // destSizeAndCorrect holds the size of the color data at the target depth.
                var destSizeAndCorrect = iHeight * strideAnd;

                var xor = new byte[destSizeXor];

                var andTransparency = new byte[destSizeAnd];
                byte[] palette = null;

                var rect = new Rectangle(0, 0, ico.Bitmap.Width, ico.Bitmap.Height);
                var bitmapData = ico.Bitmap.LockBits(rect, ImageLockMode.ReadOnly, ico.Bitmap.PixelFormat);

                // Rows are copied in reverse because bitmap data in an icon runs bottom-up, so row
                // 0 of xor holds the image's last row.
                for (var y = 0; y < iHeight; y++)
                {
                    var yInv = iHeight - 1 - y;
                    Marshal.Copy(bitmapData.Scan0 + y * bitmapData.Stride, xor, yInv * strideXor, strideXor);
                }

                // A mask bit is 1 where alpha is 0, and bits are filled from the most significant
                // one. For example, x = 9 in row 0 sets bit 6 of byte 1, value 0x40.
                for (var y = 0; y < iHeight; y++)
                for (var x = 0; x < iWidth; x++)
                {
                    long byteNumberXor = y * strideXor + x * 4;
                    long byteNumberAnd = y * iImageWidth8 + x;

                    var bitNumberAnd = (byte)(7 - byteNumberAnd % 8);
                    var bitValueAnd = (byte)(xor[byteNumberXor + 3] <= 0 ? 1 : 0);

                    andTransparency[byteNumberAnd / 8] |= (byte)((bitValueAnd & 1) << bitNumberAnd);
                }

                ico.Bitmap.UnlockBits(bitmapData);

                var bmiHeader = new BitMapInfoHeader();

                // Four bytes per palette entry below 24 bits: 8 bytes for 1 bit, 64 for 4 and 1024
                // for 8; there is no palette for 24 or 32.
                var paletteSize = (ico.BitsPerPixel < 24 ? (int)Math.Pow(2, ico.BitsPerPixel) : 0) * 4;

                bmiHeader.Size = 40;
                bmiHeader.Width = iWidth;
                // The height counts color and mask rows together, so it is doubled.
                bmiHeader.Height = iHeight * 2;
                bmiHeader.Planes = 1;
                bmiHeader.BitCount = (ushort)ico.BitsPerPixel;
                bmiHeader.Compression = 0;
                bmiHeader.SizeImage = (uint)(destSizeAndCorrect + destSizeAnd);
                bmiHeader.XPelsPerMeter = 0;
                bmiHeader.YPelsPerMeter = 0;
                bmiHeader.ClrUsed = 0;
                bmiHeader.ClrImportant = 0;

                bmiHeader.WriteToStream(imageDataBinary);
                // Resource length: the 40-byte header, the palette, the color data and the mask.
                bytesInRes = 40 + paletteSize + destSizeAndCorrect + destSizeAnd;

                byte[] dataXor;
                // For 24 bits, the first three bytes of each pixel (blue, green, red) are kept and
                // alpha is dropped.
                if (ico.BitsPerPixel == 24)
                {
                    dataXor = new byte[destSizeAndCorrect];
                    for (var y = 0; y < iHeight; y++)
                    for (var x = 0; x < iWidth; x++)
                        Array.Copy(xor, y * strideXor + x * 4, dataXor, y * strideAnd + x * 3, 3);
                }
                else if (ico.BitsPerPixel >= 24)
                    dataXor = xor;
                else
                {
                    // A fixed palette: 1 bit is black and white; 4 and 8 bits split the index over
                    // red, green and blue as 1-2-1 and 3-3-2 bits. Masked pixels keep index 0,
                    // which is black in both.
                    var rBits = (bPerPixel + 1) / 3;
                    var gBits = (bPerPixel + 2) / 3;
                    // For 8 bits this gives red 3, green 3 and blue 2; for 4 bits it gives red 1,
                    // green 2 and blue 1.
                    var bBits = bPerPixel / 3;
                    palette = new byte[paletteSize];
                    for (var i = 0; i < paletteSize / 4; i++)
                    {
                        // Entries are stored as blue, green, red, with the fourth byte left 0. For
                        // example, at 8 bits entry 204 is blue 0, green 3 × 255 / 7 = 109 and red
                        // 6 × 255 / 7 = 218.
                        palette[i * 4] = (byte)(bPerPixel == 1 ? i * 255 : (i & (1 << bBits) - 1) * 255 / ((1 << bBits) - 1));
                        palette[i * 4 + 1] = (byte)(bPerPixel == 1 ? i * 255 : (i >> bBits & (1 << gBits) - 1) * 255 / ((1 << gBits) - 1));
                        palette[i * 4 + 2] = (byte)(bPerPixel == 1 ? i * 255 : (i >> bBits + gBits) * 255 / ((1 << rBits) - 1));
                    }

                    dataXor = new byte[destSizeAndCorrect];
                    for (var y = 0; y < iHeight; y++)
                    for (var x = 0; x < iWidth; x++)
                    {
                        var p = y * strideXor + x * 4;
                        if (xor[p + 3] <= 0) continue;
                        // For example, at 8 bits R 200, G 100, B 50 gives 6 << 5 | 3 << 2 | 0 =
                        // 204. For 1 bit the channel average lies between 0 and 255, so shifting
                        // it by 7 gives 0 or 1.
                        var index = bPerPixel == 1
                            ? (xor[p] + xor[p + 1] + xor[p + 2]) / 3 >> 7
                            : xor[p + 2] >> 8 - rBits << bBits + gBits | xor[p + 1] >> 8 - gBits << bBits | xor[p] >> 8 - bBits;
                        // The leftmost pixel takes the most significant bits of its byte.
                        dataXor[y * strideAnd + x * bPerPixel / 8] |= (byte)(index << 8 - bPerPixel - x * bPerPixel % 8);
                    }
                }

                // After the header the data order is palette, color data, then mask.
                if (palette != null)
                    imageDataBinary.Write(palette);
                if (dataXor != null) imageDataBinary.Write(dataXor);
                imageDataBinary.Write(andTransparency);
            }

            // These entry fields are one byte wide, so 256 and larger are written as 0.
            entry.Width = (byte)(ico.Width < 256 ? ico.Width : 0);
            entry.Height = (byte)(ico.Height < 256 ? ico.Height : 0);

            // 2 colors for 1 bit and 16 for 4; 0 from 8 bits up.
            entry.ColorCount = (byte)(ico.BitsPerPixel < 8 ? 1 << ico.BitsPerPixel : 0);
            entry.Reserved = 0; // should be "0".
            entry.Planes = 1;
            entry.BitCount = (short)ico.BitsPerPixel;
            entry.BytesInRes = bytesInRes;
            entry.ImageOffset = size;
            entry.WriteToStream(headerBinary);
        }

        headerBinary.Flush();
        imageDataBinary.Flush();

        // Both streams are rewound and written header first, matching the offsets computed above.
        finalHeaders.Position = 0;
        imageData.Position = 0;

        var fStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
        finalHeaders.CopyTo(fStream);
        imageData.CopyTo(fStream);

        fStream.Close();

        finalHeaders.Close();
        imageData.Close();
    }

    /// <summary>
    /// Two passes: the first looks among icons at least as wide, high and deep as requested, and
    /// the second ignores depth. A candidate replaces the best so far only if it is no larger in
    /// width, height and depth. For example, with 64x64/32, 48x48/8 and 48x48/32 stored, a 32x32/32
    /// request picks 48x48/32.
    /// </summary>
    public Bitmap GenerateBitmap(int width, int height, int bpp, int scale)
    {
        // Find the most appropriate existing icon size. Return null if that icon doesn't exist.
        var bestMatch = -1;
        Bitmap tmp = null;

        // Find a bitmap with dimensions equal to or larger than the required, and
        // bit depth that is equal or greater than requested.
        for (var i = 0; i < _icons.Count; i++)
            if (_icons[i].Width >= width && _icons[i].Height >= height && _icons[i].BitsPerPixel >= bpp)
            {
                if (bestMatch == -1)
                    bestMatch = i;
                else if (_icons[i].Width <= _icons[bestMatch].Width &&
                         _icons[i].Height <= _icons[bestMatch].Height &&
                         _icons[i].BitsPerPixel <= _icons[bestMatch].BitsPerPixel)
                    bestMatch = i;
            }

        // If an icon with the specified size and lesser bit depth wasn't found, try other ones
        if (bestMatch < 0)
            for (var i = 0; i < _icons.Count; i++)
                if (_icons[i].Width >= width && _icons[i].Height >= height)
                {
                    if (bestMatch == -1)
                        bestMatch = i;
                    else if (_icons[i].Width   <= _icons[bestMatch].Width   &&
                             _icons[i].Height <= _icons[bestMatch].Height &&
                             _icons[i].BitsPerPixel <= _icons[bestMatch].BitsPerPixel)
                        bestMatch = i;
                }

        // If an appropriate icon has been found
        if (bestMatch >= 0)
        {
            var match = _icons[bestMatch].Bitmap;

            // Scale if necessary
            if (match.Width >= width || match.Height >= height)
            {
                if (match.Width == width && match.Height == height)
                {
                    tmp = new Bitmap(match);
                }
                else
                {
                    // A different size is drawn onto a transparent 32-bit ARGB canvas of the
                    // requested size.
                    var widthScale = width / (double)match.Width;
                    var heightScale = height / (double)match.Height;
                    var minScale = widthScale < heightScale ? widthScale : heightScale;

                    var newWidth = (int)(match.Width * minScale);
                    var newHeight = (int)(match.Height * minScale);

                    var offsetX = -(int)((newWidth - width) / 2.0);
                    var offsetY = -(int)((newHeight - height) / 2.0);
                    const int lowProfile = 0;

                    var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);

                    var g = Graphics.FromImage(bmp);
                    var transparentColor = Color.FromArgb(lowProfile, lowProfile, lowProfile, lowProfile);

                    bmp.SetResolution(match.HorizontalResolution, match.VerticalResolution);

                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.FillRectangle(new SolidBrush(transparentColor), new Rectangle(0, 0, width, height));
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.DrawImage(match, offsetX, offsetY, bmp.Width, bmp.Height);

                    tmp = bmp;
                }
            }

            // Return if resulting image is not empty
            tmp?.SetResolution(scale * 72.0f, scale * 72.0f);
        }

        return tmp;
    }


    /// <summary>
    ///     Compares two images by their dimensions and bit depth.
    ///     Highest value is the ordered first: bit depth, width and height.
    /// </summary>
    /// <param name="x">First icon.</param>
    /// <param name="y">Second icon.</param>
    /// <returns>Descending sort value.</returns>
    private static int CompareImagesByDWH(IcoBitmap x, IcoBitmap y)
    {
        // Null icons sort after all others.
        if (x == null)
        {
            if (y == null)
                return 0;

            return 1;
        }

        if (y == null)
            return -1;

        if (x.BitsPerPixel < y.BitsPerPixel) return 1;
        if (x.BitsPerPixel > y.BitsPerPixel) return -1;

        if (x.Width < y.Width) return 1;
        if (x.Width > y.Width) return -1;

        if (x.Height < y.Height) return 1;
        if (x.Height > y.Height) return -1;

        return 0;
    }

    /// <summary>
    /// Converts bits to bytes, rounded up to a multiple of 4; 24 bits give 4 bytes and 33 give 8.
    /// </summary>
    private static int IconRowBytes(int bits)
    {
        return (bits + 31) / 8 & ~3;
    }

    /// <summary>
    /// The 6-byte icon file header that WriteToFile writes first.
    /// </summary>
    private class IconDir
    {
        public readonly short Count;
        public readonly short Reserved;
        public readonly short Type;

        public IconDir(int count)
        {
            Reserved = 0; // must be 0    
            Type = 1; // must be 1    
            Count = (short)count;
        }
    }

    /// <summary>
    /// One 16-byte directory entry; the write order in WriteToStream, not the field order, fixes
    /// the layout.
    /// </summary>
    private class IconDirEntry
    {
        public byte ColorCount;
        public int BytesInRes;
        public short BitCount;
        public int ImageOffset;
        public byte Reserved;
        public short Planes;
        public byte Width;
        public byte Height;

        public IconDirEntry()
        {
            Width = 0;
            Height = 0;
            ColorCount = 0;
            Reserved = 0;
            Planes = 0;
            BitCount = 0;
            BytesInRes = 0;
            ImageOffset = 0;
        }

        public void WriteToStream(BinaryWriter writer)
        {
            writer.Write(Width);
            writer.Write(Height);
            writer.Write(ColorCount);
            writer.Write(Reserved);

            writer.Write(Planes);
            writer.Write(BitCount);

            writer.Write(BytesInRes);
            writer.Write(ImageOffset);
        }
    }

    /// <summary>
    /// The 40-byte bitmap header for non-PNG images; WriteToFile overrides the defaults it needs,
    /// pixels per meter included.
    /// </summary>
    private class BitMapInfoHeader
    {
        public uint Size;
        public int Width;

        public int Height;

        public ushort Planes;
        public ushort BitCount;

        public uint Compression;

        public uint SizeImage;

        public int XPelsPerMeter;
        public int YPelsPerMeter;

        public uint ClrUsed;
        public uint ClrImportant;

        public BitMapInfoHeader()
        {
            Size = 40;
            Width = 0;
            Height = 0;
            Planes = 1;
            BitCount = 32;
            Compression = 0; // 0 = BI_RGB, 1 = BI_RLE8, 2 = BI_RLE4, 3 = BI_BITFIELDS, 4 = BI_JPEG, 5 = BI_PNG
            SizeImage = 0;
            // 2835 pixels per meter is about 72 DPI.
            XPelsPerMeter = 2835;
            YPelsPerMeter = 2835;
            ClrUsed = 0;
            ClrImportant = 0;
        }

        public void WriteToStream(BinaryWriter writer)
        {
            writer.Write(Size);
            writer.Write(Width);
            writer.Write(Height);
            writer.Write(Planes);
            writer.Write(BitCount);
            writer.Write(Compression);
            writer.Write(SizeImage);
            writer.Write(XPelsPerMeter);
            writer.Write(YPelsPerMeter);
            writer.Write(ClrUsed);
            writer.Write(ClrImportant);
        }
    }

    /// <summary>
    /// Pairs a stored 32-bit bitmap with its declared size and target depth; BitsPerPixel is the
    /// depth that gets written, not the bitmap's format.
    /// </summary>
    private sealed class IcoBitmap
    {
        public Bitmap Bitmap { get; }
        public int Width { get; }
        public int Height { get; }
        public int BitsPerPixel { get; }

        public IcoBitmap(Bitmap bitmap, int w, int h, int bpp)
        {
            Bitmap = bitmap;
            Width = w;
            Height = h;
            BitsPerPixel = bpp;
        }
    }
}
