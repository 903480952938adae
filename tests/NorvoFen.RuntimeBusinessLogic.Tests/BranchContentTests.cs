using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class BranchContentTests : IDisposable
{
    private readonly ProjectFixture _sourceFixture = new();
    private readonly ProjectFixture _targetFixture = new();

    public void Dispose()
    {
        _sourceFixture.Dispose();
        _targetFixture.Dispose();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AnExportedBranchReplacesTheContentOfAnotherProject(bool asSingleFile)
    {
        var picture = Path.Combine(_sourceFixture.Root.FullName, "strand.png");
        using (var bitmap = new Bitmap(60, 40)) bitmap.Save(picture, ImageFormat.Png);
        var document = Path.Combine(_sourceFixture.Root.FullName, "preise.pdf");
        File.WriteAllText(document, "%PDF preise");

        FileInfo exported;
        using (var source = _sourceFixture.Open())
        {
            var image = new WebImageAsset(source);
            WebImageAssetImportController.SafeImport(StoreInformation.All, image, picture, "strand.png", null);
            var file = new WebFileAsset(source);
            WebFileAssetImportController.PerformFileOperation_Import(file, new FileInfo(document), source.AssetManager.GetRootAssetCategories().First());
            source.AttributeManager.SetGlobalAttribute("firma", "Muster GmbH", null, StoreInformation.All, true);

            var page = PageContentTests.AddPage(source, "Über uns");
            page.SetAttribute("farbe", "blau", StoreInformation.All);
            var team = WebPageManager.FactorNewPage(page);
            team.Name = "Team";
            team.Store(StoreInformation.All);
            var column = PageContentTests.AddColumn(source, page);
            var container = column.Container!;
            container.CssClass = "breit";
            container.Store();
            var photo = PageContentTests.AddArticle(source, column, "Foto");
            photo.Values["image"] = image.ObjectID;
            photo.Values["link"] = file.ObjectID;
            photo.Store();
            var link = PageContentTests.AddArticle(source, PageContentTests.AddColumn(source, team), "Verweis");
            link.TargetArticleID = photo.ID;
            link.Store();

            var logo = Path.Combine(_sourceFixture.Root.FullName, "firmenlogo.png");
            using (var bitmap = new Bitmap(120, 40)) bitmap.Save(logo, ImageFormat.Png);
            Assert.True(LayoutController.HighLevelImportLogo(source, null, source.GetLayout()!, new FileInfo(logo), null).DidSucceed);
            Assert.True(LayoutController.HighLevelSetImageDimensionToAdditionalPropertyFile(source, null, source.GetLayout()!, "logo-width", "logo-height", 240, 80).DidSucceed);

            var information = new BranchContentExportInformation
            {
                WebProject = source, DestinationRootFolderPath = new DirectoryInfo(Path.Combine(_sourceFixture.Root.FullName, "export")), Name = "Strandbar", ExportAsSingleFile = asSingleFile,
            };
            BranchContentExportController.Export(information);
            exported = information.GetDestinationFilePathIntelligent();
            Assert.Equal(asSingleFile ? "Strandbar.xml" : "branch.xml", exported.Name);
            Assert.Equal(asSingleFile, !Directory.Exists(Path.Combine(exported.DirectoryName!, "media")));
        }

        using (var target = _targetFixture.Open())
        {
            PageContentTests.AddArticle(target, PageContentTests.AddColumn(target, PageContentTests.AddPage(target, "Alt")), "Vorher");
            var path = new ZspFileOrDirectoryInfo(asSingleFile ? exported.FullName : exported.DirectoryName);
            BranchContentImportController.Import(new BranchContentImportInformation { SourcePath = path, WebProject = target, ClearAllBefore = true });
            BranchContentImportController.ImportLogoOnly(new BranchContentImportInformation { SourcePath = path, WebProject = target });
        }

        using var imported = _targetFixture.Open();
        var pages = imported.PageManager.GetAllPagesFlat();
        Assert.Equal(new[] { "Testseite", "Testseite/Startseite", "Testseite/Über uns", "Testseite/Über uns/Team" }, pages.Select(p => p.TreePath).OrderBy(p => p, StringComparer.Ordinal));
        var aboutUs = pages.Single(p => p.Name == "Über uns");
        Assert.Equal("blau", aboutUs.GetAttributeValue("farbe"));
        Assert.Equal("Muster GmbH", imported.AttributeManager.GetGlobalAttribute("firma", null));

        var article = Assert.Single(imported.ArticleManager.GetArticles(aboutUs, false));
        Assert.Equal(("Foto", "breit"), (article.Name, article.Container!.CssClass));
        var newImage = imported.AssetManager.GetImageAssetByObjectID(article.RawFieldValues["image"])!;
        Assert.Equal((60, 40), (newImage.Width, newImage.Height));
        Assert.True(File.Exists(newImage.GetFilePath(ImageFileVersion1.WorkingCopy)));
        Assert.Equal("%PDF preise", File.ReadAllText(imported.AssetManager.GetFileAssetByObjectID(article.RawFieldValues["link"])!.SourceFilePath!.FullName));

        var linked = Assert.Single(imported.ArticleManager.GetArticles(pages.Single(p => p.Name == "Team"), false));
        Assert.Equal(article.ID, linked.TargetArticleID);
        var logoOfTarget = LayoutLogoController.GetLogo(imported.GetLayout(), imported.GetVariant(), "logo")!;
        Assert.Equal(("firmenlogo.png", 240, 80), (logoOfTarget.FilePath.Name, logoOfTarget.Width, logoOfTarget.Height));
    }

    [Fact]
    public void APackageWithAMissingFileIsRefusedBeforeTheProjectIsTouched()
    {
        var export = new DirectoryInfo(Path.Combine(_sourceFixture.Root.FullName, "export"));
        using (var source = _sourceFixture.Open())
        {
            var picture = Path.Combine(_sourceFixture.Root.FullName, "bild.png");
            using (var bitmap = new Bitmap(10, 10)) bitmap.Save(picture, ImageFormat.Png);
            WebImageAssetImportController.SafeImport(StoreInformation.All, new WebImageAsset(source), picture, "bild.png", null);
            BranchContentExportController.Export(new BranchContentExportInformation { WebProject = source, DestinationRootFolderPath = export, Name = "Kaputt" });
        }

        var package = Path.Combine(export.FullName, "Kaputt");
        File.Delete(Path.Combine(package, "media", "images", "bild.png"));
        var notABranch = Path.Combine(export.FullName, "anderes.xml");
        File.WriteAllText(notABranch, "<articleGroup />");

        using var target = _targetFixture.Open();
        var pagesBefore = target.PageManager.GetAllPagesFlat().Select(p => p.ID).ToList();
        void import(string path) => BranchContentImportController.Import(new BranchContentImportInformation
        {
            SourcePath = new ZspFileOrDirectoryInfo(path), WebProject = target, ClearAllBefore = true,
        });

        Assert.Throws<FileNotFoundException>(() => import(package));
        Assert.Throws<FileNotFoundException>(() => import(Path.Combine(export.FullName, "fehlt")));
        Assert.Throws<InvalidOperationException>(() => import(notABranch));
        Assert.Equal(pagesBefore, target.PageManager.GetAllPagesFlat().Select(p => p.ID));
    }
}
