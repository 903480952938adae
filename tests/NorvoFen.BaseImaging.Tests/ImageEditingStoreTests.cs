using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.BaseImaging.Tests;

public class ImageEditingStoreTests
{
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

    [Fact]
    public void StoredOperationsReplayFromTheirXmlOnTheOriginal()
    {
        using var original = makeImage(200, 100);
        var store = new StoreController();
        using (var rotated = new RotateImageOperation(store).Rotate(original, 90, ImageOperationApplyStoreBehaviour.Store))
        using (new CropImageOperation(store).Crop(rotated, new Rectangle(0, 0, 100, 120), CropImageOperation.CropType.AsRectangle, ImageOperationApplyStoreBehaviour.Store))
        {
        }

        // A preview does not change the store.
        using (new SharpenImageOperation(store).Sharpen(original, 50, ImageOperationApplyStoreBehaviour.Replace))
        {
        }

        var xml = StoreController.SerializeToXml(store.GetAllStoredImageOperations());
        var replayStore = new StoreController().SetAllStoredImageOperations(StoreController.DeserializeFromXml(xml));
        using var replayed = (Bitmap)replayStore.ReplayStoredImageOperations(original, false);

        Assert.Equal(new[] { "rotate", "crop" }, replayStore.GetAllStoredImageOperations().Select(i => i.OperationName));
        Assert.Equal(new Size(100, 120), replayed.Size);
        // Turned clockwise, the red left half is on top.
        Assert.Equal(Color.Red.ToArgb(), replayed.GetPixel(50, 10).ToArgb());
        Assert.Equal(90, RotateImageOperation.ReadDegrees(replayStore.FindInformation(typeof(RotateImageOperation))));
    }

    [Fact]
    public void AdditionalActionReplacesTheStoredOperationOfItsKind()
    {
        using var original = makeImage(200, 100);
        var store = new StoreController();
        using (new RotateImageOperation(store).Rotate(original, 90, ImageOperationApplyStoreBehaviour.Store))
        {
        }

        var rotate = new RotateImageOperation(store);
        using var result = store.ReplayStoredImageOperations(original, false, new AdditionalActionToPerform
        {
            Operation = rotate,
            Action = image => rotate.Rotate(image, 180, ImageOperationApplyStoreBehaviour.ReplayAndStore),
        });

        Assert.Equal(new Size(200, 100), result.Size);
        Assert.Single(store.GetAllStoredImageOperations());
        Assert.Equal(180, RotateImageOperation.ReadDegrees(store.FindInformation(typeof(RotateImageOperation))));
        Assert.Empty(OperationIntelligence.StripRotateInformations(store.GetAllStoredImageOperations(), out var total));
        Assert.Equal(180, total);
    }

    [Fact]
    public void ZoomCropWantsPngOnlyWhenTheImageDoesNotCoverTheFrame()
    {
        using var image = makeImage(100, 50);

        var covered = ImageZoomCropOperationController.ZoomCropImage(new ImageZoomCropOperationInformation
        {
            InMemoryContentImage = image, InMemoryImageZoomFactor = 2f, InMemoryCropSize = new Size(80, 60), InMemoryImageToCropRectOffset = new Point(-110, -20),
        }, false);
        var uncovered = ImageZoomCropOperationController.ZoomCropImage(new ImageZoomCropOperationInformation
        {
            InMemoryContentImage = image, InMemoryImageZoomFactor = 1f, InMemoryCropSize = new Size(80, 60), InMemoryImageToCropRectOffset = new Point(10, 0),
        }, false);

        Assert.False(covered.WantPng);
        Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)covered.Image!).GetPixel(40, 30).ToArgb());
        Assert.True(uncovered.WantPng);
        Assert.Equal(0, ((Bitmap)uncovered.Image!).GetPixel(5, 30).A);
        Assert.Equal("cropzoom", StoreController.DeserializeFromXml(covered.TransformationXml)!.Single().OperationName);
    }
}
