using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.TextSelection;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.UI;
using NorvoFen.ImageEditing.UI.Canvas;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Sharpen;
using NorvoFen.ImageEditing.UI.Special.ZoomPanControl;
using NorvoFen.ImageEditing.UI.UIImageOperations;

namespace NorvoFen.ImageEditing.UI.Tests;

/// <summary>The editing jobs, on the controls wired the way the editor form wires them.</summary>
public class EditingTests
{
    private sealed class Editor : IDisposable
    {
        public readonly Form Form = new() { Size = new Size(800, 600) };
        public readonly HeaderOverviewControl Header;
        public readonly HeaderEditContainerControl EditContainer;
        public readonly ImageCanvasControl Canvas;
        public readonly UIControlsController Controller = new();

        public Editor(Bitmap image)
        {
            // As the program does at its start, before any control is made.
            DesignModeHelper.TurnOffDesignMode();
            Header = new HeaderOverviewControl { Dock = DockStyle.Top };
            EditContainer = new HeaderEditContainerControl { Dock = DockStyle.Top, Height = 120 };
            Canvas = new ImageCanvasControl { Dock = DockStyle.Fill };
            Form.Controls.Add(Canvas);
            Form.Controls.Add(EditContainer);
            Form.Controls.Add(Header);
            Controller.Connect(Header, EditContainer, Canvas);
            Controller.Initialize(new UIControlsControllerParameters
            {
                AllowResize = true, AllowRotate = true, AllowCrop = true, AllowCropZoom = true
            });
            Form.Show();
            Application.DoEvents();
            Controller.SetImages((Image)image.Clone(), image, false, true);
        }

        /// <summary>
        /// Opens the tab's edit panel as a click on the tab does (HeaderOverviewControl.handleClick).
        /// The click itself is not used: 029's tab strip raises its changed event before it marks
        /// the new tab selected, so the header sees no selection yet (reported to the lead).
        /// </summary>
        public void Open<T>() where T : BaseUIImageOperation
        {
            var operation = Enumerable.Range(0, Header.ItemCount)
                                      .Select(i => Header.GetHeaderItemAt(i)!.Tag).OfType<T>().First();
            EditContainer.InitializeEditing(
                new HeaderEditInitialInformation { UIController = Controller, UIImageOperation = operation }, false);
            Application.DoEvents();
        }

        public T Find<T>() where T : Control => find<T>(Form);

        private static T find<T>(Control parent) where T : Control =>
            parent.Controls.OfType<T>().FirstOrDefault() ??
            parent.Controls.Cast<Control>().Select(find<T>).FirstOrDefault(c => c != null);

        public void Dispose() => Form.Dispose();
    }

    [Fact]
    public void Rotate_StoresTheChosenAngle()
    {
        using var editor = new Editor(new Bitmap(40, 20));
        editor.Open<RotateUIImageOperation>();

        editor.Find<TextTabsImageEditingControl>().SelectedIndex = 1; // 90° to the right
        editor.Controller.ApplyEditing();

        Assert.Equal(90, RotateImageOperation.ReadDegrees(
            editor.Controller.StoreController.FindInformation(typeof(RotateImageOperation))));
    }

    [Fact]
    public void Sharpen_KeepsTheStoredFactorWhenOpenedAgain()
    {
        using var editor = new Editor(new Bitmap(40, 20));
        editor.Open<SharpenUIImageOperation>();
        ((TrackBarControl)editor.Find<SharpenHeaderEditControl>().Controls.Find("sharpenSlider", true)[0]).Value = 50;
        editor.Controller.ApplyEditing();

        editor.Open<SharpenUIImageOperation>();
        editor.Controller.ApplyEditing();

        // Slider 50 is stored as factor 30.
        Assert.Equal(30, SharpenImageOperation.ReadFactor(
            editor.Controller.StoreController.FindInformation(typeof(SharpenImageOperation))));
    }

    [Fact]
    public void ZoomPanCanvas_ExportsTheCropRectangleAtTheOffset()
    {
        using var source = new Bitmap(400, 300);
        source.SetResolution(96, 96); // as loaded from a file; a new bitmap has none under Mono
        using (var g = Graphics.FromImage(source))
        {
            g.Clear(Color.Blue);
            g.FillRectangle(Brushes.Red, 50, 40, 100, 100);
        }
        using var canvas = new ZoomPanCanvas
        {
            InMemoryContentImage = source,
            InMemoryCropSize = new Size(100, 100),
            InMemoryImageZoomFactor = 1f,
            InMemoryImageToCropRectOffset = new Point(-50, -40) // the image lies up-left of the crop
        };

        using var cropped = (Bitmap)canvas.GetCroppedImage(out _, false);

        Assert.Equal(new Size(100, 100), cropped.Size);
        Assert.Equal(Color.Red.ToArgb(), cropped.GetPixel(2, 2).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), cropped.GetPixel(97, 97).ToArgb());
    }

    [Fact]
    public void ZoomPanCanvasSavesAnImageThatWasSetDirectlyAsAFileInTheFolder()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        using var source = new Bitmap(400, 300);
        source.SetResolution(96, 96);
        using var canvas = new ZoomPanCanvas { InMemoryContentImage = source, InMemoryCropSize = new Size(100, 100), InMemoryImageZoomFactor = 1f };
        try
        {
            string saved = canvas.SaveCroppedImage(folder, null, false);

            Assert.True(File.Exists(saved));
            Assert.Equal(folder, Path.GetDirectoryName(saved));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ZoomPanCanvas_KeepsPanAndZoomInsideTheirLimits()
    {
        using var source = new Bitmap(400, 300);
        using var canvas = new ZoomPanCanvas { InMemoryContentImage = source, InMemoryCropSize = new Size(100, 100) };

        canvas.InMemoryImageZoomFactor = 1f;
        canvas.InMemoryImageToCropRectOffset = new Point(-1000, 20);
        Assert.Equal(new Point(-300, 0), canvas.InMemoryImageToCropRectOffset);

        canvas.InMemoryImageZoomFactor = 1000f;
        Assert.Equal(canvas.MaximumImageZoomFactor, canvas.InMemoryImageZoomFactor);
    }
}
