using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.FaviconsEtAl;

// Makes a favicon (.ico with the common sizes) and an Apple touch icon from an image or SVG file
// (or from a drawn PNG) into a folder.
var folder = Directory.CreateDirectory(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "favicons-example")).FullName;
var source = args.Length > 0 ? args[0] : Path.Combine(folder, "logo.png");
if (args.Length == 0)
{
    using var drawn = new Bitmap(512, 512, PixelFormat.Format32bppArgb);
    using (var graphics = Graphics.FromImage(drawn))
    {
        graphics.FillEllipse(Brushes.DarkOrange, 16, 16, 480, 480);
    }
    drawn.Save(source, ImageFormat.Png);
}

var favicon = new FaviconConvertManager().Convert(new FaviconConvertInformation
{
    SourceFilePath = source,
    DestinationFolderPath = folder,
    DestinationFileName = "favicon.ico",
});
Console.WriteLine($"Favicon: {favicon.DestinationFilePath} ({new FileInfo(favicon.DestinationFilePath).Length} bytes, sizes {string.Join(", ", FaviconConvertInformation.CommonSizes)})");

var touchIcon = new TouchIconConvertManager().Convert(new TouchIconConvertInformation
{
    SourceFilePath = source,
    DestinationFolderPath = folder,
    DestinationFileName = "apple-touch-icon.png",
    Size = 180,
    ForcePng = true,
});
using var touchImage = Image.FromFile(touchIcon.DestinationFilePath);
Console.WriteLine($"Touch icon: {touchIcon.DestinationFilePath} ({touchImage.Width}×{touchImage.Height})");
