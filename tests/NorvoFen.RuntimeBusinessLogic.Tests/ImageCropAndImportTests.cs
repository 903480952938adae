using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class ImageCropAndImportTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public ImageCropAndImportTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    /// <summary>A 200×100 picture, red on the left half and blue on the right.</summary>
    private FileInfo drawHalves(string name)
    {
        var file = new FileInfo(Path.Combine(_fixture.Root.FullName, name));
        using var bitmap = new Bitmap(200, 100);
        using (var g = Graphics.FromImage(bitmap))
        {
            g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
            g.FillRectangle(Brushes.Blue, 100, 0, 100, 100);
        }

        bitmap.Save(file.FullName, ImageFormat.Png);
        return file;
    }

    private static Color centre(FileInfo file)
    {
        using var bitmap = new Bitmap(file.FullName);
        return bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
    }

    [Fact]
    public void AZoomCropCutsTheChosenPartAndTheImportKeepsTheSourceAsOriginal()
    {
        var source = drawHalves("halves.png");

        var left = ImageCropFileController.CreateTemporaryCroppedImage(source, "left", 100, 100, 1m, -100, 0, false, true);
        var right = ImageCropFileController.CreateTemporaryCroppedImage(source, "right", 100, 100, 1m, 100, 0, false, true);
        Assert.Equal(Color.Red.ToArgb(), centre(left).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), centre(right).ToArgb());

        var album = _project.AssetManager.GetRootAssetCategories(AssetType.Image).First();
        var image = new WebImageAsset(_project) { CategoryID = album.ID };
        WebImageAssetImportController.ImportAfterZoomCrop(StoreInformation.All, image, source, right, right.Name, "<operations />",
            new WebImageImportFormat { DstType = ImageImportDestinationFormat.SameAsSource }, "Rechts");

        var stored = _project.AssetManager.GetImageAssetByID(image.ID)!;
        Assert.Equal("Rechts", stored.Name);
        Assert.Equal((100, 100), (stored.Width, stored.Height));
        Assert.Equal(Color.Blue.ToArgb(), centre(new FileInfo(stored.GetFilePath(ImageFileVersion1.WorkingCopy)!)).ToArgb());
        using (var original = new Bitmap(stored.GetFilePath(ImageFileVersion1.Original)!))
        {
            Assert.Equal(200, original.Width);
        }

        Assert.Equal(source.FullName, stored.LastImportedFilePath!.FullName);
        Assert.Equal("<operations />", stored.TransformationsXml);
    }

    [Fact]
    public void ImagesReorderedByDraggingStoreTheirNewPositions()
    {
        var album = _project.AssetManager.GetRootAssetCategories(AssetType.Image).First();
        var images = Enumerable.Range(0, 3).Select(i =>
        {
            var image = new WebImageAsset(_project) { CategoryID = album.ID, OrderPosition = i };
            WebImageAssetImportController.SafeImport(StoreInformation.All, image, drawHalves($"bild{i}.png"), null, null);
            return image;
        }).ToList();

        // The last image was dragged to the front.
        var shown = new[] { images[2], images[0], images[1] };
        Assert.True(OrderPositionHelper.EnsureOrderPositionsSet(shown, new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous }));

        var order = _project.AssetManager.GetImageAssetsByCategoryID(album.ID).OrderBy(i => i.OrderPosition).Select(i => i.ID);
        Assert.Equal(shown.Select(i => i.ID), order);
    }

    [Fact]
    public void AllowedFileTypesAreReadInEveryNotation()
    {
        Assert.Equal("*.pdf;*.doc;*.zip", FileTypesNormalizationHelper.Normalize("pdf, .DOC;*.zip"));
        Assert.Equal("*.*", FileTypesNormalizationHelper.Normalize(null));
        Assert.True(FileTypesNormalizationHelper.IsMatch(".PDF", "*.pdf;*.doc"));
        Assert.False(FileTypesNormalizationHelper.IsMatch(".exe", "pdf doc"));
        Assert.True(FileTypesNormalizationHelper.IsMatch(".exe", "*.*"));
    }
}
