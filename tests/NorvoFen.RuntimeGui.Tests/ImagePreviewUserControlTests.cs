using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.RuntimeGui.Tests;

/// <summary>The style editor's large picture: a file shown and handed back as bitmap or SVG.</summary>
public class ImagePreviewUserControlTests
{
    [Fact]
    public void AFileIsShownAsBitmapOrSvgAndABrokenOneAsItsError()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N")));
        try
        {
            var png = Path.Combine(folder.FullName, "picture.png");
            using (var bitmap = new Bitmap(30, 20)) bitmap.Save(png, ImageFormat.Png);
            var svg = Path.Combine(folder.FullName, "picture.svg");
            File.WriteAllText(svg, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"10\" height=\"10\"><rect width=\"10\" height=\"10\"/></svg>");

            using var control = new ImagePreviewUserControl();
            control.DisplayFile(new FileInfo(png), false);
            Assert.True(control.HasImage());
            Assert.Equal(new Size(30, 20), control.BitmapImage!.Size);
            Assert.Null(control.SvgImage);
            File.Delete(png); // the file is not kept open

            control.DisplayFile(new FileInfo(svg), false);
            Assert.Equal(File.ReadAllBytes(svg), control.SvgImage);
            Assert.Null(control.BitmapImage);

            var broken = Path.Combine(folder.FullName, "broken.png");
            File.WriteAllText(broken, "no picture");
            control.DisplayFile(new FileInfo(broken), false);
            Assert.False(control.HasImage());
            Assert.NotNull(control.Error);

            control.ResetError();
            Assert.Null(control.Error);
        }
        finally
        {
            folder.Delete(true);
        }
    }
}
