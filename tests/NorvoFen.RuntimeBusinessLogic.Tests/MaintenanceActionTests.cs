using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.FileContentProcessing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The maintenance actions of the program options.</summary>
public sealed class MaintenanceActionTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public MaintenanceActionTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public void RecalculatingAllContainerLinksGivesALinkTheArticlesItMissed()
    {
        var column = PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Quelle"));
        PageContentTests.AddArticle(_project, column, "Erster");
        var link = ContainerCloneController.CopyContainerToPage(column.Paragraph!.Container!, PageContentTests.AddPage(_project, "Ziel"), StoreInformation.All, true);
        PageContentTests.AddArticle(_project, column, "Zweiter", 1);

        Assert.Equal(1, new SymlinkContainerRecalculateAllController(null, _project).RealculateAll(StoreInformation.All.Clone()));

        Assert.Equal(new[] { "Erster", "Zweiter" }, _project.ContainerManager.GetContainerByID(link.ID)!.GetArticles().Select(a => a.Name));
    }

    [Fact]
    public void AnArticleLinkToALinkIsPointedAtTheOriginal()
    {
        var column = PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Start"));
        var original = PageContentTests.AddArticle(_project, column, "Original");
        var first = new WebArticle(_project) { ParagraphColumn = column, Name = "Link", StyleName = "text", TargetArticleID = original.ID };
        first.Store();
        var second = new WebArticle(_project) { ParagraphColumn = column, Name = "Link2", StyleName = "text", TargetArticleID = first.ID };
        second.Store();

        Assert.Equal(1, new SymlinkArticleRecalculateAllController(null, _project).RealculateAll(StoreInformation.All));

        Assert.Equal(original.ID, _project.ArticleManager.GetArticleByID(second.ID)!.TargetArticleID);
        Assert.Equal(original.ID, _project.ArticleManager.GetArticleByID(first.ID)!.TargetArticleID);
    }

    [Fact]
    public void ProtectedSpacesInArticlesBecomeNormalSpaces()
    {
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Start")), "Text");
        article.Values["text"] = "<p>Guten&nbsp;Tag&NBSP;und\u00A0Willkommen</p>";
        article.Values["title"] = "Hallo";
        article.Store();

        Assert.Equal(1, new HtmlCleanupController(_project).ReplaceNbspInAllArticles());

        var read = _project.ArticleManager.GetArticleByID(article.ID)!;
        Assert.Equal("<p>Guten Tag und Willkommen</p>", read.Values["text"]);
        Assert.Equal(0, new HtmlCleanupController(_project).ReplaceNbspInAllArticles());
    }

    [Fact]
    public void SwitchingTheSearchFieldOnAddsTheSearchResultsPageOnce()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_project.BaseFolderPath!.FullName, "article-styles", "search"));
        File.WriteAllText(Path.Combine(folder.FullName, "widget.json"),
            "{\"name\":\"search\",\"editorType\":\"CmsSearchResult\",\"defaultItemTemplateName\":\"standard\",\"allowedAreaNames\":[\"content\"]," +
            "\"itemTemplates\":[{\"fileNameNoExt\":\"standard\",\"uiName\":\"Standard\"}]}");
        File.WriteAllText(Path.Combine(folder.FullName, "standard.html"), "<div class=\"search-results\"></div>");
        _project.StyleManager.ClearCache();
        var controller = new SearchPageController(_project);

        Assert.False(controller.CheckEnsureSearchPagePresent());
        _project.AttributeManager.SetGlobalAttribute(SearchPageController.SearchFieldVisibleAttributeName, "true", null, StoreInformation.All, true);
        Assert.True(controller.CheckEnsureSearchPagePresent());
        Assert.False(controller.CheckEnsureSearchPagePresent());

        var article = Assert.Single(_project.ArticleManager.GetAllArticles(), a => a.EditorType == ArticleEditorType.CmsSearchResult);
        Assert.Equal("search", article.StyleName);
        Assert.Equal(SearchPageController.SearchPageName, article.Page!.Name);
    }
}
