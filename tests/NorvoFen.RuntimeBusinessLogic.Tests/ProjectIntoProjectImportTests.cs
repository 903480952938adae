using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The import of one project's assets into another, and the shop's integration values.</summary>
public sealed class ProjectIntoProjectImportTests : IDisposable
{
    private readonly ProjectFixture _sourceFixture = new();
    private readonly ProjectFixture _destinationFixture = new();
    private readonly WebProject _source;
    private readonly WebProject _destination;

    public ProjectIntoProjectImportTests()
    {
        _source = _sourceFixture.Open();
        _destination = _destinationFixture.Open();
    }

    public void Dispose()
    {
        _source.Dispose();
        _destination.Dispose();
        _sourceFixture.Dispose();
        _destinationFixture.Dispose();
    }

    [Fact]
    public void ImagesAndFilesAreCopiedIntoTheMappedCategoriesOfTheOtherProjectUnderThePrefix()
    {
        var sourceAlbum = _source.AssetManager.GetRootAssetCategories(AssetType.Image).First();
        var picture = new FileInfo(Path.Combine(_sourceFixture.Root.FullName, "Haus.png"));
        using (var bitmap = new Bitmap(40, 30))
        {
            using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
            bitmap.Save(picture.FullName, ImageFormat.Png);
        }

        var image = new WebImageAsset(_source) { CategoryID = sourceAlbum.ID };
        WebImageAssetImportController.SafeImport(StoreInformation.All, image, picture, picture.Name, null);

        var sourceFiles = _source.AssetManager.GetRootAssetCategories(AssetType.File).First();
        var document = new FileInfo(Path.Combine(_sourceFixture.Root.FullName, "Preise.pdf"));
        File.WriteAllText(document.FullName, "%PDF-1.4");
        var file = new WebFileAsset(_source);
        WebFileAssetImportController.PerformFileOperation_Import(file, document, sourceFiles);

        var destinationAlbum = _destination.AssetManager.GetRootAssetCategories(AssetType.Image).First();
        var destinationFiles = _destination.AssetManager.GetRootAssetCategories(AssetType.File).First();
        var categories = new Dictionary<int, int> { [sourceAlbum.ID] = destinationAlbum.ID, [sourceFiles.ID] = destinationFiles.ID };

        var importedImage = WebImageAssetImportController.Import(image, "imp", _destination, categories, StoreInformation.All);
        var importedFile = new WebFileAssetController(file).ImportFileAssetToOtherWebProject("imp", _destination, categories, StoreInformation.All);

        Assert.Equal(destinationAlbum.ID, importedImage.CategoryID);
        Assert.StartsWith("imp", importedImage.ObjectID);
        Assert.True(File.Exists(importedImage.GetFilePath(ImageFileVersion1.Original)));
        Assert.Equal(destinationFiles.ID, importedFile.CategoryID);
        Assert.StartsWith("imp", importedFile.ObjectID);
        Assert.Equal("%PDF-1.4", File.ReadAllText(importedFile.SourceFilePath!.FullName));
        Assert.Equal(new[] { importedFile.ID }, _destination.AssetManager.GetAllFileAssets().Select(a => a.ID));
    }

    [Fact]
    public void TheShopsIntegrationValuesAreKeptInTheProjectSettings()
    {
        var provider = new ShopSettingsDynamicDialogPartProvider(_destination.CreateShopContext());
        provider.Values["billbee-id"] = "12345";
        provider.StoreModifiedOnes();

        var reread = new ShopSettingsDynamicDialogPartProvider(_destination.CreateShopContext());
        Assert.Equal("12345", reread.Values["billbee-id"]);
    }
}
