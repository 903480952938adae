using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.BaseImaging;

// Loads an image (or draws one), reduces it to a width, zooms and crops it, and saves the results
// as PNG, JPEG and WebP into a folder.
var folder = Directory.CreateDirectory(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "base-imaging-example"));
var source = args.Length > 0 ? new FileInfo(args[0]) : new FileInfo(Path.Combine(folder.FullName, "source.png"));
if (args.Length == 0)
{
    using var drawn = new Bitmap(800, 400);
    using (var graphics = Graphics.FromImage(drawn))
    {
        graphics.Clear(Color.White);
        graphics.FillEllipse(Brushes.SteelBlue, 100, 50, 600, 300);
    }
    drawn.Save(source.FullName, ImageFormat.Png);
}

var loaderSaver = new ZetaImagingLoaderSaver();
var scaler = new ZetaImagingScaler();
var usage = new ZetaImagingFuncUsageInformation { Usage = ZetaImagingInternalExternalUsage.Internal };

using var image = loaderSaver.LoadImage(source, false);
Console.WriteLine($"Loaded {source.Name}: {image.Width}×{image.Height}");

using (var reduced = scaler.ReduceSizeProportionallyX(image, 200, usage, false))
{
    foreach (var name in new[] { "reduced.png", "reduced.jpg", "reduced.webp" })
    {
        var saved = loaderSaver.SaveImage(new FileInfo(Path.Combine(folder.FullName, name)), reduced, 85L);
        Console.WriteLine($"Saved {saved.Name}: {reduced.Width}×{reduced.Height}, {saved.Length} bytes");
    }
}

using (var cropped = scaler.ZoomAndCropAndSizeImage(image, 0.5f, ZetaImagingZoomBorderProtection.None, new Rectangle(50, 25, 300, 150), usage, false))
{
    var saved = loaderSaver.SaveImage(new FileInfo(Path.Combine(folder.FullName, "cropped.png")), cropped);
    Console.WriteLine($"Saved {saved.Name}: {cropped.Width}×{cropped.Height}");
}

scaler.CopyAndScaleImageFile(source.FullName, Path.Combine(folder.FullName, "copy", source.Name), 300, usage, false);
Console.WriteLine($"Copied and scaled to {Path.Combine(folder.FullName, "copy", source.Name)}");
