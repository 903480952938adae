using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NorvoFen.SkiaSharp;

namespace NorvoFen.SkiaSharp.Tests;

public class RalvenorSkiaImageCodecTests : IDisposable
{
    private readonly DirectoryInfo _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "skia-tests-" + Guid.NewGuid().ToString("N")));

    public void Dispose() => _folder.Delete(true);

    private FileInfo MakePng(int width, int height)
    {
        var png = new FileInfo(Path.Combine(_folder.FullName, "source.png"));
        using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(255, 200, 30, 40));
                graphics.FillRectangle(Brushes.Blue, 0, 0, width / 2, height / 2);
            }
            bitmap.Save(png.FullName, ImageFormat.Png);
        }
        return png;
    }

    [Fact]
    public void A_png_is_saved_as_lossless_webp_and_loaded_back()
    {
        var webp = new FileInfo(Path.Combine(_folder.FullName, "out", "picture.webp"));
        using (var source = Image.FromFile(MakePng(40, 30).FullName))
        {
            var saved = RalvenorSkiaImageCodec.SaveWebPImage(webp, source, lossless: true);
            Assert.Equal(new FileInfo(webp.FullName).Length, saved.Length);
        }

        var header = File.ReadAllBytes(webp.FullName);
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(header, 0, 4));
        Assert.Equal("WEBP", System.Text.Encoding.ASCII.GetString(header, 8, 4));

        using var loaded = RalvenorSkiaImageCodec.LoadWebPBitmap(webp.FullName);
        Assert.Equal(new Size(40, 30), loaded.Size);
        Assert.Equal(Color.Blue.ToArgb(), loaded.GetPixel(5, 5).ToArgb());
        Assert.Equal(Color.FromArgb(255, 200, 30, 40).ToArgb(), loaded.GetPixel(35, 25).ToArgb());
    }

    [Fact]
    public void Loading_a_file_that_is_no_image_fails()
    {
        var notAnImage = new FileInfo(Path.Combine(_folder.FullName, "broken.webp"));
        File.WriteAllText(notAnImage.FullName, "no picture");

        Assert.Throws<InvalidOperationException>(() => RalvenorSkiaImageCodec.LoadWebPBitmap(notAnImage));
        Assert.Throws<ArgumentException>(() => RalvenorSkiaImageCodec.LoadWebPBitmap(" "));
    }
}
