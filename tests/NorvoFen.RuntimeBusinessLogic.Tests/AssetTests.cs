using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class AssetTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public AssetTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private FileInfo drawPicture(string name, int width, int height)
    {
        var file = new FileInfo(Path.Combine(_fixture.Root.FullName, name));
        using var bitmap = new Bitmap(width, height);
        using (var g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.SteelBlue);
            g.FillEllipse(Brushes.Gold, 10, 10, width - 20, height - 20);
        }

        bitmap.Save(file.FullName, ImageFormat.Png);
        return file;
    }

    private WebImageAsset import(FileInfo file, int maxWidth = int.MaxValue)
    {
        var album = _project.AssetManager.GetRootAssetCategories(AssetType.Image).First();
        var image = new WebImageAsset(_project) { CategoryID = album.ID, OrderPosition = album.HighestAssetOrderPosition + 1 };
        WebImageAssetImportController.SafeImport(StoreInformation.All, image, file, file.Name, new WebImageImportFormat { MaxWidth = maxWidth, SetMaxWidth = true });
        return image;
    }

    [Fact]
    public void AnImportedImageGetsAWorkingCopyAThumbnailAndItsUsageIsFound()
    {
        var image = import(drawPicture("Strand Foto.png", 800, 600), 400);
        var unused = import(drawPicture("unbenutzt.png", 50, 40));

        Assert.Equal("strand-foto", image.ObjectID);
        Assert.Equal((400, 300), (image.Width, image.Height));
        Assert.True(File.Exists(image.GetFilePath(ImageFileVersion1.Original)));
        using (var working = Image.FromFile(image.GetFilePath(ImageFileVersion1.WorkingCopy)!))
        {
            Assert.Equal(new Size(400, 300), working.Size);
        }

        var thumbnailPath = image.GetFilePath(ImageFileVersion1.Thumbnail)!;
        using (var thumbnail = Image.FromFile(thumbnailPath))
        {
            Assert.Equal(new Size(160, 120), thumbnail.Size);
        }

        var column = PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Galerie"));
        var article = PageContentTests.AddArticle(_project, column, "Bild");
        article.Values["image"] = image.ObjectID;
        article.Store();
        var other = PageContentTests.AddArticle(_project, column, "Text", 1);
        other.Values["text"] = $"<img src=\"media/images/{image.GetVisualOutputFileName()}\">";
        other.Store();

        var usages = ImageAssetUsageDeterminationController.GetUsages(new[] { image }, new Cancelable(_ => CancelMode.No), _ => { }, false);
        Assert.Equal(new[] { article.ID, other.ID }, usages.Select(u => u.ArticleID).OrderBy(i => i));
        Assert.Equal("Galerie", usages[0].PageName);

        var orphans = new List<WebImageAsset>();
        ImageAssetUsageDeterminationController.CheckForOrphans(_project, null, info => { if (info.MatchAsset != null) orphans.Add(info.MatchAsset); });
        Assert.Equal(new[] { unused.ID }, orphans.Select(o => o.ID));

        image.Delete();
        Assert.False(File.Exists(thumbnailPath));
        Assert.Null(_project.AssetManager.GetImageAssetByObjectIDLazy("strand-foto"));
    }

    [Fact]
    public void AReplacedImageKeepsItsObjectIDAndItsOldFilesGo()
    {
        var image = import(drawPicture("logo.png", 200, 100));
        var oldWorking = image.GetFilePath(ImageFileVersion1.WorkingCopy)!;
        var thumbnail = image.GetFilePath(ImageFileVersion1.Thumbnail)!;

        WebImageAssetImportController.ReImport(StoreInformation.All, image, drawPicture("logo-neu.png", 60, 120));

        var read = _project.AssetManager.GetImageAssetByID(image.ID)!;
        Assert.Equal("logo", read.ObjectID);
        Assert.Equal((60, 120), (read.Width, read.Height));
        Assert.Equal(image.GetFilePath(ImageFileVersion1.WorkingCopy), read.GetFilePath(ImageFileVersion1.WorkingCopy));
        Assert.NotEqual(oldWorking, read.GetFilePath(ImageFileVersion1.WorkingCopy));
        Assert.False(File.Exists(oldWorking));
        Assert.False(File.Exists(thumbnail));
        Assert.Equal("logo", _project.AssetManager.MakeValidAssetObjectID("Logo", image.ID));
        Assert.Equal("logo-2", _project.AssetManager.MakeValidAssetObjectID("Logo", 0));
    }

    [Fact]
    public void WithoutAnImportFormatAnImageIsReducedToTheProjectsStoredMaximumWidth()
    {
        _project.SettingsImages.MaxOriginalImageWidth = 100;
        _project.SettingsImages.Store();
        _project.Close(NorvoFen.RuntimeBase.ThreadPooling.WaitFinishedInfo.None, true);
        using var reopened = _fixture.Open();

        var image = new WebImageAsset(reopened);
        WebImageAssetImportController.SafeImport(StoreInformation.All, image, drawPicture("gross.png", 800, 600), null, null);

        Assert.Equal((100, 75), (image.Width, image.Height));
        Assert.Equal(100, reopened.SettingsImages.MaxOriginalImageWidth);
    }

    [Fact]
    public void AFileThatIsNoImageIsRefusedAndLeavesNothingBehind()
    {
        var text = new FileInfo(Path.Combine(_fixture.Root.FullName, "notiz.png"));
        File.WriteAllText(text.FullName, "kein Bild");

        Assert.Throws<InvalidOperationException>(() => import(text));
        Assert.Throws<FileNotFoundException>(() => import(new FileInfo(Path.Combine(_fixture.Root.FullName, "fehlt.png"))));
        Assert.Empty(_project.AssetManager.GetAllImageAssets());
        Assert.False(_project.AssetManager.ImagesOriginalFolder.Exists && _project.AssetManager.ImagesOriginalFolder.GetFiles().Length > 0);
    }

    [Fact]
    public void AFileLiesInItsCategoryFolderAndItsUseInAPageIsFound()
    {
        var root = _project.AssetManager.GetRootAssetCategories(AssetType.File).First();
        var docs = new WebAssetCategory(_project) { Type = AssetType.File, UIName = "Docs", ParentID = root.ID };
        docs.Validate(true);
        docs.Store();
        var source = new FileInfo(Path.Combine(_fixture.Root.FullName, "Preis Liste.pdf"));
        File.WriteAllText(source.FullName, "%PDF-1.4");

        var file = new WebFileAsset(_project);
        WebFileAssetImportController.PerformFileOperation_Import(file, source, docs);

        Assert.Equal(Path.Combine(_project.AssetManager.FilesFolder.FullName, "Dateien", "Docs", "Preis-Liste.pdf"), file.SourceFilePath!.FullName);
        Assert.Equal("/media/files/Dateien/Docs/Preis-Liste.pdf", file.CalculateRelativeVirtualOutputFilePath());
        Assert.Equal("Preis-Liste-2.pdf", new WebFileAssetController(new WebFileAsset(_project) { CategoryID = docs.ID }).LookupUniqueDestinationFileName("Preis Liste.pdf"));
        Assert.Throws<InvalidOperationException>(() => docs.Delete());

        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Preise")), "Download");
        article.Values["text"] = "<a href=\"/media/files/Dateien/Docs/Preis-Liste.pdf\">Preise</a>";
        article.Store();
        Assert.Equal(new[] { article.ID }, FileAssetUsageDeterminationController.GetUsages(new[] { file }, false).Select(u => u.ArticleID));
    }

    [Fact]
    public void AltTextsPerLanguageAreStoredAndTheDefaultLanguageReadsTheTextWithoutLanguage()
    {
        var image = import(drawPicture("Haus.png", 40, 30));
        image.SetDynamicAltText("de", "Ein Haus");
        image.SetDynamicAltText("en", "A house");
        image.SetDynamicDescription("en", "House at the lake");
        image.Description = "Haus am See";
        image.Store();

        var read = _project.AssetManager.GetImageAssetByID(image.ID)!;
        Assert.Equal("Ein Haus", read.DynamicSettings["AltText"]);
        Assert.Equal("Ein Haus", read.GetDynamicAltText(string.Empty));
        Assert.Equal("A house", read.GetDynamicAltText("EN"));
        Assert.Null(read.GetDynamicAltText("fr"));
        Assert.Equal("Haus am See", read.GetDynamicDescription("de"));
        Assert.Equal("House at the lake", read.GetDynamicDescription("en"));
    }

    [Fact]
    public void ANewCategoryNameMakesTheCategoryAndDeletingItRecursivelyTakesItsImages()
    {
        var image = import(drawPicture("Boot.png", 40, 30));
        image.UICategoryName = "Urlaub";
        image.Store();
        var category = _project.AssetManager.GetImageAssetByID(image.ID)!.Category!;
        Assert.Equal("Urlaub", category.UINameIntelligent);

        category.DeleteRecursive(StoreInformation.All);
        Assert.Null(_project.AssetManager.GetImageAssetByID(image.ID));
        Assert.Null(_project.AssetManager.GetAssetCategoryByID(category.ID));
    }

    [Fact]
    public void ACopiedImageHasItsOwnFileAndObjectIDAndKeepsItsTexts()
    {
        var image = import(drawPicture("Turm.png", 40, 30));
        image.SetDynamicAltText("en", "Tower");
        image.Store();

        var copy = new WebImageAsset(_project);
        WebImageAssetImportController.Copy(StoreInformation.All, copy, image, 0, true);
        Assert.NotEqual(image.ObjectID, copy.ObjectID);
        Assert.NotEqual(image.GetFilePath(ImageFileVersion1.Original), copy.GetFilePath(ImageFileVersion1.Original));
        Assert.Equal("Tower", _project.AssetManager.GetImageAssetByID(copy.ID)!.GetDynamicAltText("en"));
        Assert.Equal(image.CategoryID, copy.CategoryID);
    }
}
