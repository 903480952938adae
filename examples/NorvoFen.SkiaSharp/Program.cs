using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.SkiaSharp;

// Saves an image as WebP (lossy and lossless) and loads it back. Without an argument it draws a
// PNG first.
var source = args.Length > 0 ? new FileInfo(args[0]) : new FileInfo(Path.Combine(Path.GetTempPath(), "skia-example.png"));
if (args.Length == 0)
{
    using var drawn = new Bitmap(200, 120);
    using (var graphics = Graphics.FromImage(drawn))
    {
        graphics.Clear(Color.White);
        graphics.FillEllipse(Brushes.OrangeRed, 20, 10, 160, 100);
    }
    drawn.Save(source.FullName, ImageFormat.Png);
}

using var image = Image.FromFile(source.FullName);
foreach (var lossless in new[] { false, true })
{
    var target = new FileInfo(Path.ChangeExtension(source.FullName, lossless ? ".lossless.webp" : ".webp"));
    RalvenorSkiaImageCodec.SaveWebPImage(target, image, lossless: lossless);
    using var back = RalvenorSkiaImageCodec.LoadWebPBitmap(target);
    Console.WriteLine($"{target.FullName}: {target.Length:N0} bytes, loaded back as {back.Width}x{back.Height}, centre pixel {back.GetPixel(back.Width / 2, back.Height / 2)}");
}
Console.WriteLine($"Source {source.FullName}: {source.Length:N0} bytes, {image.Width}x{image.Height}");
