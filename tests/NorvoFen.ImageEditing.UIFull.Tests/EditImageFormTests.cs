using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.TextSelection;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.UIImageOperations;
using NorvoFen.ImageEditing.UIFull.Parameters;

namespace NorvoFen.ImageEditing.UIFull.Tests;

/// <summary>
/// The image editing form, opened through FullUIOperationsController.EditImage with the parameters
/// the main program fills in (original and working copy paths, no stored operations, resize,
/// rotate and crop allowed, the home tab first).
/// </summary>
[Collection("Forms")] // one UI thread at a time: the tests share the open forms of the application
public sealed class EditImageFormTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "uifull-tests-" + Guid.NewGuid().ToString("N"));

    public EditImageFormTests()
    {
        // As the program does at its start, before any control is made.
        DesignModeHelper.TurnOffDesignMode();
        Directory.CreateDirectory(_folder);
    }

    public void Dispose() => Directory.Delete(_folder, true);

    private static EditImageParameters parameters(string original, string workingCopy) => new()
    {
        OriginalImageFilePath = original,
        WorkingCopyImageFilePath = workingCopy,
        StoreInformations = null,
        AllowResize = true,
        AllowRotate = true,
        AllowCrop = true,
        InitialTabPage = InitialTabPage.Home,
        Clockwise = true
    };

    /// <summary>A 60×40 blue image with a red block in its upper left corner.</summary>
    private string drawImage(string name, ImageFormat format)
    {
        var path = Path.Combine(_folder, name);
        using var image = new Bitmap(60, 40);
        using (var g = Graphics.FromImage(image))
        {
            g.Clear(Color.Blue);
            g.FillRectangle(Brushes.Red, 0, 0, 20, 10);
        }
        image.Save(path, format);
        return path;
    }

    /// <summary>
    /// Opens the form, and once it shows picks the rotate tab, "90° to the right" and OK, as a
    /// user does with the mouse.
    /// </summary>
    private static EditImageResult? editAndRotate(EditImageParameters p)
    {
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (_, _) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "EditImageForm" && f.Visible);
            var header = form == null ? null : find<HeaderOverviewControl>(form).FirstOrDefault();
            if (header == null || header.ItemCount == 0) return;
            timer.Stop();

            header.SelectItemAt(Enumerable.Range(0, header.ItemCount)
                                          .First(i => header.GetHeaderItemAt(i)!.Tag is RotateUIImageOperation));
            Application.DoEvents();
            find<TextTabsImageEditingControl>(form!).First().SelectedIndex = 1;
            Application.DoEvents();
            find<MySimpleButton>(form!).First(b => b.DialogResult == DialogResult.OK).PerformClick();
        };
        timer.Start();
        return FullUIOperationsController.EditImage(p);
    }

    private static IEnumerable<T> find<T>(Control parent) where T : Control =>
        parent.Controls.OfType<T>().Concat(parent.Controls.Cast<Control>().SelectMany(find<T>));

    [Fact]
    public void Rotate_SavesTheTurnedImageAndReturnsTheOperation()
    {
        var original = drawImage("original.png", ImageFormat.Png);
        var workingCopy = Path.Combine(_folder, "working.png");

        var result = editAndRotate(parameters(original, workingCopy));

        Assert.NotNull(result);
        Assert.Equal(workingCopy, result!.WorkingCopyImageFilePath);
        Assert.Equal(90, RotateImageOperation.ReadDegrees(result.StoreInformations!.Single()));
        using var saved = new Bitmap(workingCopy);
        Assert.Equal(new Size(40, 60), saved.Size);
        // The red corner has gone from the upper left to the upper right.
        Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(35, 5).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(5, 5).ToArgb());
        using var unchanged = new Bitmap(original);
        Assert.Equal(new Size(60, 40), unchanged.Size);
    }

    [Fact]
    public void Rotate_OfAJpegOriginal_SavesTheWorkingCopyAsJpeg()
    {
        var original = drawImage("original.jpg", ImageFormat.Jpeg);
        var requested = Path.Combine(_folder, "working.png");

        var result = editAndRotate(parameters(original, requested));

        Assert.Equal(Path.Combine(_folder, "working.jpg"), result!.WorkingCopyImageFilePath);
        Assert.False(File.Exists(requested));
        using var saved = Image.FromFile(result.WorkingCopyImageFilePath!);
        Assert.Equal(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
        Assert.Equal(new Size(40, 60), saved.Size);
    }

    [Fact]
    public void RotateImage_AddsTheTurnToTheStoredOnes()
    {
        var original = drawImage("original.png", ImageFormat.Png);
        var workingCopy = Path.Combine(_folder, "working.png");
        var p = new RotateImageParameters
        {
            OriginalImageFilePath = original,
            WorkingCopyImageFilePath = workingCopy,
            // As the main program reads them from the image's stored transformations: one earlier
            // turn to the right.
            StoreInformations = StoreController.DeserializeFromXml(
                "<imageOperations><ImageOperationStoreInformation operation=\"rotate\">" +
                "<parameter name=\"degrees\" value=\"90\" /></ImageOperationStoreInformation></imageOperations>"),
            Clockwise = true
        };

        var result = FullUIOperationsController.RotateImage(p);

        Assert.Equal(180, RotateImageOperation.ReadDegrees(result!.StoreInformations!.Single()));
        using var saved = new Bitmap(workingCopy);
        Assert.Equal(new Size(60, 40), saved.Size);
        Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(55, 35).ToArgb());
    }

    [Fact]
    public void ScaleImage_HeightFollowsTheTypedWidth()
    {
        var original = drawImage("original.png", ImageFormat.Png);
        var workingCopy = Path.Combine(_folder, "working.png");
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (_, _) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ScaleImageForm" && f.Visible);
            if (form == null) return;
            timer.Stop();
            find<MyTextEdit>(form).Single(t => t.Name == "NewWidthControl").Text = "30";
            Application.DoEvents();
            find<MySimpleButton>(form).First(b => b.DialogResult == DialogResult.OK).PerformClick();
        };
        timer.Start();

        var result = FullUIOperationsController.ScaleImage(new ScaleImageParameters
        {
            OriginalImageFilePath = original, WorkingCopyImageFilePath = workingCopy, AllowResize = true
        });

        Assert.NotNull(result!.StoreInformations!.Single(i => i.OperationName == "resize"));
        using var saved = new Bitmap(workingCopy);
        Assert.Equal(new Size(30, 20), saved.Size);
    }

    [Fact]
    public void ScaleImage_WidthFollowsTheTypedHeightAfterTheWidthWasCleared()
    {
        var original = drawImage("original.png", ImageFormat.Png);
        var workingCopy = Path.Combine(_folder, "working.png");
        Exception? typingError = null;
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (_, _) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ScaleImageForm" && f.Visible);
            if (form == null) return;
            timer.Stop();
            typingError = Record.Exception(() =>
            {
                find<MyTextEdit>(form).Single(t => t.Name == "NewWidthControl").Text = "";
                find<MyTextEdit>(form).Single(t => t.Name == "NewHeightControl").Text = "20";
            });
            Application.DoEvents();
            find<MySimpleButton>(form).First(b => b.DialogResult == DialogResult.OK).PerformClick();
        };
        timer.Start();

        FullUIOperationsController.ScaleImage(new ScaleImageParameters
        {
            OriginalImageFilePath = original, WorkingCopyImageFilePath = workingCopy, AllowResize = true
        });

        Assert.Null(typingError);
        using var saved = new Bitmap(workingCopy);
        Assert.Equal(new Size(30, 20), saved.Size);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("not an image")]
    public void UnreadableOriginal_FailsAndWritesNoWorkingCopy(string? content)
    {
        var original = Path.Combine(_folder, "original.png");
        if (content != null) File.WriteAllText(original, content);
        var workingCopy = Path.Combine(_folder, "working.png");

        Assert.ThrowsAny<Exception>(() => FullUIOperationsController.EditImage(parameters(original, workingCopy)));

        Assert.False(File.Exists(workingCopy));
        Assert.Empty(Application.OpenForms.Cast<Form>());
    }
}
