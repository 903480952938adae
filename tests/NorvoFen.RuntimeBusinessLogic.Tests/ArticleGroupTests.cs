using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class ArticleGroupTests : IDisposable
{
    private readonly ProjectFixture _sourceFixture = new();
    private readonly ProjectFixture _targetFixture = new();
    private readonly WebProject _source;
    private readonly WebProject _target;

    public ArticleGroupTests()
    {
        _source = _sourceFixture.Open();
        _target = _targetFixture.Open();
    }

    public void Dispose()
    {
        _source.Dispose();
        _target.Dispose();
        _sourceFixture.Dispose();
        _targetFixture.Dispose();
    }

    [Fact]
    public void ArticlesSavedAsAGroupAreInsertedIntoAnotherProjectWithTheirImage()
    {
        var picture = Path.Combine(_sourceFixture.Root.FullName, "team.png");
        using (var bitmap = new Bitmap(40, 30)) bitmap.Save(picture, ImageFormat.Png);
        var image = new WebImageAsset(_source);
        WebImageAssetImportController.SafeImport(StoreInformation.All, image, picture, "team.png", null);

        var page = PageContentTests.AddPage(_source, "Team");
        var column = PageContentTests.AddColumn(_source, page);
        var photo = PageContentTests.AddArticle(_source, column, "Foto");
        photo.Values["image"] = image.ObjectID;
        photo.Store();
        var text = PageContentTests.AddArticle(_source, column, "Text", 1);
        PageContentTests.AddArticle(_source, column, "Nicht dabei", 2);

        var export = ArticleGroupExporter.Export(new ArticleGroupExportInformation
        {
            Project = _source, PageID = page.ID, ArticleIDs = new[] { photo.ID, text.ID }, Name = "Team-Block",
        });

        Directory.CreateDirectory(Path.Combine(export.SavedAsFolderPath!, "..", "halb-geladen"));
        var read = new ScopedArticleGroupsReadController(_source.Context.GetFolderScopeSearchContext(_source)).ReadAllArticleGroups(false, false, false, false);
        var found = Assert.Single(read.UniqueArticleGroups);
        Assert.Equal(("Team-Block", FolderScope.Project), (found.ArticleGroup.Name, found.Scope));
        var group = found.ArticleGroup;
        Assert.False(group.IsArticleGroupIncomplete());
        Assert.False(((IOnPageInsertable)group).IsAllowedForArea("footer"));

        var targetPage = PageContentTests.AddPage(_target, "Über uns");
        PageContentTests.AddArticle(_target, PageContentTests.AddColumn(_target, targetPage), "Vorher");
        var result = ArticleGroupImporter.Import(new ArticleGroupImportInformation { ArticleGroup = group, Project = _target, Page = targetPage, AreaName = "content" });

        var imported = Assert.Single(result.ImportedContainers);
        Assert.Equal(1, imported.OrderPosition);
        Assert.Equal(new[] { "Foto", "Text" }, imported.GetArticles().Select(a => a.Name));
        var newImage = Assert.Single(result.ImportedImages);
        Assert.Equal(newImage.ObjectID, imported.GetArticles()[0].Values["image"]);
        Assert.True(File.Exists(newImage.GetFilePath(ImageFileVersion1.WorkingCopy)));

        // The area rule and an incomplete group (content not downloaded) are refused.
        Assert.Throws<InvalidOperationException>(() => ArticleGroupImporter.Import(new ArticleGroupImportInformation { ArticleGroup = group, Project = _target, Page = targetPage, AreaName = "footer" }));
        File.Delete(Path.Combine(export.SavedAsFolderPath!, ArticleGroup.ContentFileName));
        group.ReloadContent(targetPage);
        Assert.Throws<InvalidOperationException>(() => ArticleGroupImporter.Import(new ArticleGroupImportInformation { ArticleGroup = group, Project = _target, Page = targetPage, AreaName = "content" }));
        Assert.Equal(2, _target.ContainerManager.GetContainersForPageAndArea(targetPage, "content").Count);
    }

    [Fact]
    public void TheAttributesOfAnArticleGroupAreSetOnThePageItLandsOn()
    {
        var page = PageContentTests.AddPage(_source, "Quelle");
        var text = PageContentTests.AddArticle(_source, PageContentTests.AddColumn(_source, page), "Text");
        page.SetAttribute("akzent", "rot", StoreInformation.All);
        ArticleGroupExporter.Export(new ArticleGroupExportInformation
        {
            Project = _source, PageID = page.ID, ArticleIDs = new[] { text.ID }, Name = "Mit-Attribut",
            Attributes = _source.AttributeManager.GetAttributes(page).ToArray(),
        });
        var group = new ScopedArticleGroupsReadController(_source.Context.GetFolderScopeSearchContext(_source))
            .ReadAllArticleGroups(false, false, false, false).UniqueArticleGroups.Single(g => g.ArticleGroup.Name == "Mit-Attribut").ArticleGroup;
        Assert.Equal("rot", Assert.Single(group.Attributes).Value);

        var targetPage = PageContentTests.AddPage(_source, "Ziel");
        ArticleGroupImporter.Import(new ArticleGroupImportInformation { ArticleGroup = group, Project = _source, Page = targetPage, AreaName = "content" });

        Assert.Equal("rot", _source.PageManager.GetPageByID(targetPage.ID)!.GetAttributeValue("akzent"));
    }

    [Fact]
    public void AGroupInsertedIntoAPageTakesThatPagesTitle()
    {
        var page = PageContentTests.AddPage(_source, "Quelle");
        var text = PageContentTests.AddArticle(_source, PageContentTests.AddColumn(_source, page), "Text");
        text.Values["text"] = "Willkommen auf {{page.title}}";
        text.Store();
        ArticleGroupExporter.Export(new ArticleGroupExportInformation { Project = _source, PageID = page.ID, ArticleIDs = new[] { text.ID }, Name = "Gruss" });
        var group = new ScopedArticleGroupsReadController(_source.Context.GetFolderScopeSearchContext(_source))
            .ReadAllArticleGroups(false, false, false, false).UniqueArticleGroups.Single(g => g.ArticleGroup.Name == "Gruss").ArticleGroup;

        var targetPage = PageContentTests.AddPage(_target, "Über uns");
        var result = ArticleGroupImporter.Import(new ArticleGroupImportInformation { ArticleGroup = group.ReplacePlaceholders(targetPage), Project = _target, Page = targetPage, AreaName = "content" });

        Assert.Equal("Willkommen auf Über uns", Assert.Single(result.ImportedContainers).GetArticles()[0].Values["text"]);
    }
}
