using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.BaseImaging;

namespace NorvoFen.BaseImaging.Tests;

public class ImagingTests : IDisposable
{
    private readonly DirectoryInfo _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nf-imaging-" + Guid.NewGuid().ToString("N")));
    private readonly ZetaImagingLoaderSaver _loaderSaver = new();
    private readonly ZetaImagingScaler _scaler = new();

    public void Dispose() => _folder.Delete(true);

    /// <summary>Left half red, right half blue.</summary>
    private static Bitmap makeImage(int width, int height)
    {
        var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        bitmap.SetResolution(96, 96);
        using var graphics = Graphics.FromImage(bitmap);
        graphics.FillRectangle(Brushes.Red, 0, 0, width / 2, height);
        graphics.FillRectangle(Brushes.Blue, width / 2, 0, width - width / 2, height);
        return bitmap;
    }

    private FileInfo file(string name) => new(Path.Combine(_folder.FullName, name));

    [Theory]
    [InlineData("a.png")]
    [InlineData("a.jpg")]
    [InlineData("a.webp")]
    public void SavedImageLoadsBackWithItsSizeAndColours(string name)
    {
        using (var source = makeImage(40, 20))
        {
            _loaderSaver.SaveImage(file(name), source, 95L, ZetaImagingWebPCompressionMode.Lossless);
        }

        using var loaded = (Bitmap)_loaderSaver.LoadImage(file(name), false);
        Assert.Equal(new Size(40, 20), loaded.Size);
        var left = loaded.GetPixel(5, 10);
        var right = loaded.GetPixel(35, 10);
        Assert.True(left.R > 200 && left.B < 60, $"left {left}");
        Assert.True(right.B > 200 && right.R < 60, $"right {right}");
        // The file is not held open by the loaded image.
        File.Delete(file(name).FullName);
    }

    [Fact]
    public void ReduceSizeProportionallyKeepsTheAspectRatio()
    {
        using var source = makeImage(400, 200);
        var info = new ZetaImagingFuncUsageInformation { Usage = ZetaImagingInternalExternalUsage.Internal };

        Assert.True(_scaler.NeedReduceSizeProportionally(source, 100, 100, info));
        Assert.False(_scaler.NeedReduceSizeProportionallyY(source, 200, info));
        using var reduced = _scaler.ReduceSizeProportionally(source, 100, 100, info, false);
        Assert.Equal(new Size(100, 50), reduced.Size);
        using var reducedY = _scaler.ReduceSizeProportionallyY(source, 50, info, false);
        Assert.Equal(new Size(100, 50), reducedY.Size);
        using var scaled = _scaler.ScaleImage(source, 30, 90, info, false);
        Assert.Equal(new Size(30, 90), scaled.Size);
    }

    [Fact]
    public void ZoomAndCropCutsTheZoomedRectangle()
    {
        using var source = makeImage(100, 50);
        var info = new ZetaImagingFuncUsageInformation { Usage = ZetaImagingInternalExternalUsage.Internal };

        // Zoomed to 200 × 100, the right half (blue) starts at x = 100.
        using var cropped = (Bitmap)_scaler.ZoomAndCropAndSizeImage(source, 2f, ZetaImagingZoomBorderProtection.None, new Rectangle(110, 10, 60, 40), info, false);

        Assert.Equal(new Size(60, 40), cropped.Size);
        var pixel = cropped.GetPixel(30, 20);
        Assert.True(pixel.B > 200 && pixel.R < 60, $"pixel {pixel}");
    }

    [Fact]
    public void ZoomWithTopProtectionMirrorsTheTopEdge()
    {
        using var source = makeImage(100, 50);
        var info = new ZetaImagingFuncUsageInformation { Usage = ZetaImagingInternalExternalUsage.Internal };

        // The top row of the zoomed image samples the mirrored padding above the red left half.
        using var cropped = (Bitmap)_scaler.ZoomAndCropAndSizeImage(source, 4f, ZetaImagingZoomBorderProtection.Top, new Rectangle(0, 0, 40, 40), info, false);

        var pixel = cropped.GetPixel(20, 0);
        Assert.True(pixel.R > 200 && pixel.B < 60 && pixel.A > 200, $"pixel {pixel}");
    }

    [Fact]
    public void AnSvgSourceIsZoomedAndCropped()
    {
        File.WriteAllText(file("a.svg").FullName, "<svg xmlns='http://www.w3.org/2000/svg' width='100' height='50'><rect width='50' height='50' fill='red'/><rect x='50' width='50' height='50' fill='blue'/></svg>");
        var info = new ZetaImagingFuncUsageInformation { Usage = ZetaImagingInternalExternalUsage.Internal };

        using var source = _loaderSaver.LoadImage(file("a.svg"), false);
        using var cropped = (Bitmap)_scaler.ZoomAndCropAndSizeImage(source, 2f, ZetaImagingZoomBorderProtection.None, new Rectangle(110, 10, 60, 40), info, false);

        Assert.Equal(new Size(60, 40), cropped.Size);
        Assert.Equal(Color.Blue.ToArgb(), cropped.GetPixel(30, 20).ToArgb());
    }

    [Fact]
    public void CopyAndScaleReducesWideImagesAndCopiesNarrowOnesExactly()
    {
        var info = new ZetaImagingFuncUsageInformation { Usage = ZetaImagingInternalExternalUsage.Internal };
        using (var wide = makeImage(300, 100)) _loaderSaver.SaveImage(file("wide.png"), wide);
        using (var narrow = makeImage(50, 100)) _loaderSaver.SaveImage(file("narrow.png"), narrow);

        _scaler.CopyAndScaleImageFile(file("wide.png").FullName, file("out/wide.png").FullName, 150, info, false);
        _scaler.CopyAndScaleImageFile(file("narrow.png").FullName, file("out/narrow.png").FullName, 150, info, false);

        using (var reduced = _loaderSaver.LoadImage(file("out/wide.png"), false)) Assert.Equal(new Size(150, 50), reduced.Size);
        Assert.Equal(File.ReadAllBytes(file("narrow.png").FullName), File.ReadAllBytes(file("out/narrow.png").FullName));
    }
}
