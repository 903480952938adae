using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.FaviconsEtAl;

namespace NorvoFen.FaviconsEtAl.Tests;

public class FaviconTests : IDisposable
{
    private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nf-favicon-" + Guid.NewGuid().ToString("N"))).FullName;

    public void Dispose() => Directory.Delete(_folder, true);

    private string makePng(string name, int width, int height)
    {
        var path = Path.Combine(_folder, name);
        using var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using (var graphics = Graphics.FromImage(bitmap)) graphics.FillEllipse(Brushes.Green, 0, 0, width, height);
        bitmap.Save(path, ImageFormat.Png);
        return path;
    }

    private string makeSvg(string name)
    {
        var path = Path.Combine(_folder, name);
        File.WriteAllText(path, @"<svg xmlns=""http://www.w3.org/2000/svg"" width=""100"" height=""50""><rect width=""100"" height=""50"" fill=""#0000ff""/></svg>");
        return path;
    }

    /// <summary>The (width, bits) of each entry in the icon directory.</summary>
    private static List<(int Width, int Bits)> readIconEntries(string path)
    {
        using var reader = new BinaryReader(File.OpenRead(path));
        Assert.Equal(0, reader.ReadInt16());
        Assert.Equal(1, reader.ReadInt16());
        var count = reader.ReadInt16();
        var entries = new List<(int, int)>();
        for (var i = 0; i < count; i++)
        {
            int width = reader.ReadByte();
            reader.ReadBytes(5);
            int bits = reader.ReadInt16();
            reader.ReadBytes(8);
            entries.Add((width == 0 ? 256 : width, bits));
        }

        return entries;
    }

    [Fact]
    public void FaviconFromPngHoldsOneEntryPerSize()
    {
        var result = new FaviconConvertManager().Convert(new FaviconConvertInformation
        {
            SourceFilePath = makePng("logo.png", 300, 300),
            DestinationFolderPath = Path.Combine(_folder, "out"),
            Sizes = [16, 32, 256],
        });

        Assert.True(result.DestinationExists);
        Assert.Equal(Path.Combine(_folder, "out", "logo.ico"), result.DestinationFilePath);
        Assert.Equal(new[] { 16, 32, 256 }, readIconEntries(result.DestinationFilePath).Select(e => e.Width).OrderBy(w => w));
        Assert.All(readIconEntries(result.DestinationFilePath), e => Assert.Equal(32, e.Bits));
    }

    [Fact]
    public void FaviconFromSvgIsRendered()
    {
        var result = new FaviconConvertManager().Convert(new FaviconConvertInformation
        {
            SourceFilePath = makeSvg("logo.svg"),
            DestinationFolderPath = _folder,
            DestinationFileName = "favicon.png",
            Sizes = [48],
        });

        Assert.Equal(Path.Combine(_folder, "favicon.ico"), result.DestinationFilePath);
        Assert.Equal(48, Assert.Single(readIconEntries(result.DestinationFilePath)).Width);
    }

    [Theory]
    [InlineData(8)]
    [InlineData(4)]
    [InlineData(1)]
    public void FaviconBelow24BitsHoldsThePaletteAndColoursItsEntryCounts(int bits)
    {
        var result = new FaviconConvertManager().Convert(new FaviconConvertInformation
        {
            SourceFilePath = makePng("logo.png", 16, 16),
            DestinationFolderPath = _folder,
            Sizes = [16],
            BitsPerPixel = [bits],
        });

        var bytes = File.ReadAllBytes(result.DestinationFilePath);
        int bytesInRes = BitConverter.ToInt32(bytes, 14), offset = BitConverter.ToInt32(bytes, 18);
        // Bitmap header, palette, 16 colour rows padded to 4 bytes, 16 mask rows of 4 bytes.
        Assert.Equal(40 + (4 << bits) + 16 * ((16 * bits + 31) / 32 * 4) + 16 * 4, bytesInRes);
        Assert.Equal(bytes.Length, offset + bytesInRes);
        using var icon = new Bitmap(result.DestinationFilePath);
        // The corner is masked; the green middle stays green, or turns black at 1 bit.
        Assert.Equal(0, icon.GetPixel(0, 0).A);
        var middle = icon.GetPixel(8, 8);
        Assert.Equal((255, bits != 1, false, false), (middle.A, middle.G >= 128, middle.R >= 128, middle.B >= 128));
    }

    [Fact]
    public void FaviconRejectsSizesOutsideTheAllowedList()
    {
        var info = new FaviconConvertInformation { SourceFilePath = makePng("a.png", 20, 20), DestinationFolderPath = _folder, Sizes = [17] };

        Assert.Throws<Exception>(() => new FaviconConvertManager().Convert(info));
    }

    [Fact]
    public void TouchIconIsASquarePngOfTheGivenSize()
    {
        var result = new TouchIconConvertManager().Convert(new TouchIconConvertInformation
        {
            SourceFilePath = makeSvg("touch.svg"),
            DestinationFolderPath = _folder,
            Size = 180,
            ForcePng = true,
        });

        Assert.Equal(Path.Combine(_folder, "touch.png"), result.DestinationFilePath);
        using var image = (Bitmap)Image.FromFile(result.DestinationFilePath);
        Assert.Equal(new Size(180, 180), image.Size);
        Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
        // The 2:1 drawing is centred: transparent above, blue in the middle.
        Assert.Equal(0, image.GetPixel(90, 10).A);
        Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), image.GetPixel(90, 90).ToArgb());
    }

    [Theory]
    [InlineData(15)]
    [InlineData(513)]
    public void TouchIconRejectsSizesOutOfRange(int size)
    {
        var info = new TouchIconConvertInformation { SourceFilePath = makePng("b.png", 20, 20), DestinationFolderPath = _folder, Size = size };

        Assert.Throws<ArgumentOutOfRangeException>(() => new TouchIconConvertManager().Convert(info));
    }
}
