using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;
using NorvoFen.ImageEditing.UIFull.Forms;

namespace NorvoFen.ImageEditing.UIFull.Tests;

/// <summary>The crop control, used as the main program's logo selection form uses it.</summary>
[Collection("Forms")]
public sealed class ImageCropControlNewTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "uifull-crop-" + Guid.NewGuid().ToString("N"));
    private readonly Form _form = new() { ClientSize = new Size(500, 400) };
    private readonly ImageCropControlNew _crop = new() { Dock = DockStyle.Fill };
    private readonly MyZoomTrackBarControl _zoom = new() { Dock = DockStyle.Bottom };

    public ImageCropControlNewTests()
    {
        DesignModeHelper.TurnOffDesignMode();
        Directory.CreateDirectory(_folder);
        _form.Controls.Add(_crop);
        _form.Controls.Add(_zoom);
        _form.Show();
    }

    public void Dispose()
    {
        _form.Dispose();
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void LoadAtTheLogoSize_SavesTheCropAtThatSize()
    {
        // A JPEG as a program writes it, without a resolution of its own.
        var source = Path.Combine(_folder, "photo.jpeg");
        using (var image = new Bitmap(400, 200))
        {
            using (var g = Graphics.FromImage(image)) g.Clear(Color.Green);
            image.Save(source, ImageFormat.Jpeg);
        }

        var loaded = _crop.Canvas.ComfortableLoadInMemoryContentImage(source, 120, 80, _zoom);
        var saved = _crop.Canvas.SaveCroppedImage(_folder, name => "logo-" + name, false);

        Assert.Equal(new Size(400, 200), loaded);
        Assert.Equal(Path.Combine(_folder, "logo-photo.jpg"), saved);
        using var logo = new Bitmap(saved);
        Assert.Equal(new Size(120, 80), logo.Size);
    }

    [Fact]
    public void MissingFile_IsRefusedBeforeLoading()
    {
        Assert.Throws<FileNotFoundException>(() =>
            _crop.Canvas.ComfortableLoadInMemoryContentImage(Path.Combine(_folder, "none.png"), 120, 80, _zoom));
    }
}
