using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class PageContentTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private WebProject _project;

    public PageContentTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    internal static WebPage AddPage(WebProject project, string name)
    {
        var page = WebPageManager.FactorNewPage(project.PageManager.RootProjectFolder!);
        page.Name = name;
        page.Store(StoreInformation.All);
        return page;
    }

    /// <summary>A container, paragraph and column in the area "content" of the page.</summary>
    internal static WebParagraphColumn AddColumn(WebProject project, WebPage page)
    {
        var container = new WebContainer(project) { Page = page, AreaName = "content" };
        container.Store();
        var paragraph = new WebParagraph(project) { Container = container };
        paragraph.Store();
        var column = new WebParagraphColumn(project) { Paragraph = paragraph };
        column.Store();
        return column;
    }

    internal static WebArticle AddArticle(WebProject project, WebParagraphColumn column, string name, int position = 0)
    {
        var article = new WebArticle(project) { ParagraphColumn = column, Name = name, StyleName = "text", OrderPosition = position };
        article.Store();
        return article;
    }

    [Fact]
    public void AnArticlesValuesAreReadBackAfterTheProjectIsOpenedAgain()
    {
        var page = AddPage(_project, "Über uns");
        var article = AddArticle(_project, AddColumn(_project, page), "Text");
        article.Values["text"] = "<p>Hallo & willkommen</p>";
        article.Values["tab-count"] = 3;
        article.Values["show_icons"] = true;
        article.Values["gone"] = "x";
        article.Store();
        article.Values["gone"] = null;
        article.Values["text"] = "<p>Neu \u0001😀</p>";
        article.Store();

        _project.Close(WaitFinishedInfo.None, true);
        _project = _fixture.Open();

        var read = _project.ArticleManager.GetArticleByID(article.ID)!;
        Assert.Equal("<p>Neu 😀</p>", read.Values["text"]);
        Assert.Equal("3", read.Values.GetValue("tab-count"));
        Assert.Equal("true", read.RawFieldValues["SHOW_ICONS"]);
        Assert.False(read.Values.ContainsKey("gone"));
        Assert.Equal("content", read.AreaName);
        Assert.Equal(new[] { article.ID }, _project.PageManager.GetArticles(_project.PageManager.GetPageByID(page.ID)!, PageActiveMode.All).Select(a => a.ID));
    }

    [Fact]
    public void AnArticleMadeFromAStyleGetsItsItemTemplateAndItsFields()
    {
        var style = _project.StyleManager.GetArticleStyleByName("text")!;
        var article = new WebArticle(_project) { ParagraphColumn = AddColumn(_project, AddPage(_project, "Start")), StyleName = "text" };
        article.Values["title"] = "Willkommen";

        article.SetDefaultItemTemplate();
        article.FillThingsFromStyle(style);
        WebArticleManager.FillDefaultValuesFromStyle(article, style);
        article.Store();

        var read = _project.ArticleManager.GetArticleByID(article.ID)!;
        Assert.Equal("standard", read.ItemTemplateName);
        Assert.Equal(new[] { "text", "title" }, read.RawFieldValues.Keys.OrderBy(k => k));
        Assert.Equal("Willkommen", read.Values["title"]);
        Assert.Same(style, read.GetStyle());
    }

    [Fact]
    public void AnArticleIsMovedAndCopiedBetweenPages()
    {
        var home = AddPage(_project, "Start");
        var contact = AddPage(_project, "Kontakt");
        var homeColumn = AddColumn(_project, home);
        var contactColumn = AddColumn(_project, contact);
        var first = AddArticle(_project, homeColumn, "Erster");
        var second = AddArticle(_project, homeColumn, "Zweiter", 1);
        second.Values["text"] = "Adresse";
        second.Store();

        second.ParagraphColumn = contactColumn;
        second.Store();
        Assert.Equal(new[] { first.ID }, homeColumn.GetArticles().Select(a => a.ID));
        Assert.Equal(contact.ID, _project.ArticleManager.GetArticleByID(second.ID)!.PageID);

        var copy = new WebArticle(_project);
        ArticleCloneController.CopyAndStoreDeepIncludingAssets(copy, second, home, homeColumn, StoreInformation.All, false);
        Assert.NotEqual(second.ID, copy.ID);
        Assert.NotEqual(second.ObjectID, copy.ObjectID);
        Assert.Equal(new[] { "Erster", "Zweiter" }, _project.ArticleManager.GetArticles(home, false).Select(a => a.Name));

        copy.Values["text"] = "Geändert";
        copy.Store();
        Assert.Equal("Adresse", _project.ArticleManager.GetArticleByID(second.ID)!.Values["text"]);
    }

    [Fact]
    public void ASymbolicLinkShowsAndEditsItsTargetAndKeepsTheValuesWhenTheTargetIsDeleted()
    {
        var home = AddPage(_project, "Start");
        var footer = AddPage(_project, "Fuß");
        var original = AddArticle(_project, AddColumn(_project, home), "Adresse");
        original.Values["text"] = "Hauptstraße 1";
        original.Store();

        var link = new WebArticle(_project);
        ArticleCloneController.CopyAndStoreDeepIncludingAssets(link, original, footer, AddColumn(_project, footer), StoreInformation.All, true);
        Assert.True(link.IsSymlink);

        link.Values["text"] = "Hauptstraße 2";
        link.Store();
        Assert.Equal("Hauptstraße 2", _project.ArticleManager.GetArticleByID(original.ID)!.Values["text"]);

        _project.ArticleManager.GetArticleByID(original.ID)!.Delete();
        var kept = _project.ArticleManager.GetArticleByID(link.ID)!;
        Assert.False(kept.IsSymlink);
        Assert.Equal("Hauptstraße 2", kept.Values["text"]);
    }

    [Fact]
    public void AContainerIsCopiedWholeAndAMovedParagraphTakesItsColumnsAndArticlesAlong()
    {
        var home = AddPage(_project, "Start");
        var other = AddPage(_project, "Andere");
        var column = AddColumn(_project, home);
        var article = AddArticle(_project, column, "Text");
        article.Values["text"] = "Hallo";
        article.Store();
        var source = column.Container!;

        var copy = new WebContainer(_project);
        ContainerCloneController.CopyAndStoreDeepIncludingAssets(copy, source, other, "sidebar", StoreInformation.All, true);
        var copied = Assert.Single(copy.GetArticles());
        Assert.Equal((other.ID, "sidebar", article.ID), (copied.PageID, copied.AreaName, copied.TargetArticleID));
        Assert.Equal("Hallo", copied.Values["text"]);

        // The paragraph moves into the copy's container on the other page; its column and article follow.
        var paragraph = column.Paragraph!;
        paragraph.Container = copy;
        paragraph.Store();
        Assert.True(ParagraphSanityController.EnsureHierachy(StoreInformation.All, paragraph));
        var moved = _project.ArticleManager.GetArticleByID(article.ID)!;
        Assert.Equal((other.ID, copy.ID, "sidebar"), (moved.PageID, moved.ContainerID, moved.AreaName));
        Assert.False(ParagraphSanityController.EnsureHierachy(StoreInformation.All, paragraph));

        Assert.True(ContainerDeletionController.CheckDeleteEmptyContainer(source, StoreInformation.All));
        Assert.False(ContainerDeletionController.CheckDeleteEmptyContainer(copy, StoreInformation.All));
        Assert.Equal(2, _project.ArticleManager.GetArticles(other, false).Count);
    }

    [Fact]
    public void LinksToAnArticleArePutOnManyPagesAndTakenOffAgain()
    {
        var home = AddPage(_project, "Start");
        var news = AddPage(_project, "Neues");
        var contact = AddPage(_project, "Kontakt");
        var original = AddArticle(_project, AddColumn(_project, home), "Hinweis");
        var newsColumn = AddColumn(_project, news);
        AddArticle(_project, newsColumn, "Meldung");
        var controller = new EntitySymlinkCopyController(_project);

        var result = controller.MassCopyToPages(StoreInformation.All, original, new[] { home.ID, news.ID, contact.ID }, true);

        Assert.Equal(2, result.AddedCount);
        Assert.Equal(new[] { home.ID }, result.NotCopiedInfos.Select(i => i.PageID));
        Assert.Equal(new[] { "Hinweis", "Meldung" }, newsColumn.GetArticles().Select(a => a.Name));
        Assert.True(_project.ArticleManager.GetArticleByID(original.ID)!.IsTarget);

        Assert.Equal(1, controller.MassRemoveFromPages(StoreInformation.All, original.ID, SymlinkElementType.Article, new[] { contact.ID }));
        Assert.Empty(_project.ContainerManager.GetContainersForPage(contact));
        Assert.Equal(2, _project.ArticleManager.GetArticles(news, false).Count);
    }

    [Fact]
    public void LinksToAContainerParagraphOrColumnArePutOnPagesAndTakenOffAgain()
    {
        var home = AddPage(_project, "Start");
        var column = AddColumn(_project, home);
        AddArticle(_project, column, "Hinweis");
        var paragraph = column.Paragraph!;
        var controller = new EntitySymlinkCopyController(_project);
        foreach (var entity in new ISymlinkableEntity[] { paragraph.Container!, paragraph, column })
        {
            var news = AddPage(_project, "Neues " + entity.SymlinkElementType);
            AddArticle(_project, AddColumn(_project, news), "Meldung");

            // As the dialog "Auf Seiten kopieren" hands over the element the user chose.
            var result = controller.MassCopyToPages(StoreInformation.All, entity, new[] { home.ID, news.ID }, true);

            Assert.Equal(1, result.AddedCount);
            Assert.Equal(new[] { home.ID }, result.NotCopiedInfos.Select(i => i.PageID));
            ISymlinkableEntity link = entity switch
            {
                WebContainer => _project.ContainerManager.GetContainersForPage(news).Single(c => c.IsSymlink),
                WebParagraph => _project.ParagraphManager.GetParagraphsForPage(news.ID).Single(p => p.IsSymlink),
                _ => _project.ParagraphManager.GetParagraphsForPage(news.ID).SelectMany(p => p.Columns).Single(c => c.IsSymlink),
            };
            Assert.Equal(entity.ID, link.SymlinkOriginalID);
            Assert.Equal(-1, ((PageContentEntityBase)link).OrderPosition);
            Assert.Equal(new[] { "Hinweis", "Meldung" }, _project.ArticleManager.GetArticles(news, false).Select(a => a.Name).OrderBy(n => n));
            Assert.Equal(new[] { news.ID }, controller.MassCopyToPages(StoreInformation.All, link, new[] { news.ID }, true).NotCopiedInfos.Select(i => i.PageID));

            Assert.Equal(1, controller.MassRemoveFromPages(StoreInformation.All, entity.ID, entity.SymlinkElementType, new[] { news.ID }));
            Assert.Equal(new[] { "Meldung" }, _project.ArticleManager.GetArticles(news, false).Select(a => a.Name));
        }
    }

    [Fact]
    public void AColumnLinkPutOnAPageAfterAContainerLinkStaysWhenTheContainerLinkComesOff()
    {
        var home = AddPage(_project, "Start");
        var column = AddColumn(_project, home);
        AddArticle(_project, column, "Hinweis");
        var container = column.Container!;
        var parking = AddColumn(_project, AddPage(_project, "Anfahrt"));
        AddArticle(_project, parking, "Kundenparkplätze im Hof.");
        var news = AddPage(_project, "Neues");
        var controller = new EntitySymlinkCopyController(_project);

        controller.MassCopyToPages(StoreInformation.All, container, new[] { news.ID }, true);
        controller.MassCopyToPages(StoreInformation.All, parking, new[] { news.ID }, true);
        Assert.Equal(1, controller.MassRemoveFromPages(StoreInformation.All, container.ID, SymlinkElementType.Container, new[] { news.ID }));

        Assert.Equal(new[] { "Kundenparkplätze im Hof." }, _project.ArticleManager.GetArticles(news, false).Select(a => a.Name));
    }

    [Fact]
    public void PlacementRulesReadOnlyModeAndCascadingDeletes()
    {
        var home = AddPage(_project, "Start");
        var other = AddPage(_project, "Andere");
        var column = AddColumn(_project, home);
        var article = AddArticle(_project, column, "Text");

        // An article must lie on the page of its column; a project folder holds no content.
        article.PageID = other.ID;
        Assert.Throws<InvalidOperationException>(() => article.Validate(true));
        Assert.Throws<InvalidOperationException>(() => new WebContainer(_project) { Page = _project.PageManager.RootProjectFolder }.Store());

        // Deleting a container removes its paragraphs, columns and articles.
        var container = column.Container!;
        container.Delete();
        Assert.Null(_project.ArticleManager.GetArticleByID(article.ID));
        Assert.Null(_project.ParagraphColumnManager.GetParagraphColumnByID(column.ID));
        Assert.Empty(_project.ContainerManager.GetContainersForPage(home));

        // Deleting a page deletes its content.
        var otherArticle = AddArticle(_project, AddColumn(_project, other), "Weg");
        other.Delete(StoreInformation.All);
        Assert.Null(_project.ArticleManager.GetArticleByID(otherArticle.ID));
        Assert.Empty(_project.ContainerManager.GetContainersForPage(other.ID));

        _project.Close(WaitFinishedInfo.None, true);
        _project = _fixture.Open(ReadOnlyMode.ReadOnly);
        Assert.Throws<InvalidOperationException>(() => new WebContainer(_project) { Page = _project.PageManager.GetPageByID(home.ID), AreaName = "content" }.Store());
    }

    [Fact]
    public void OnlyArticlesInsideTheirActivePeriodCountAsActive()
    {
        var column = AddColumn(_project, AddPage(_project, "Start"));
        AddArticle(_project, column, "Immer");
        var later = AddArticle(_project, column, "Später", 1);
        later.ActiveBegin = DateTime.Now.AddDays(1);
        later.Store();
        var off = AddArticle(_project, column, "Aus", 2);
        off.IsActive = false;
        off.Store();

        Assert.Equal(new[] { "Immer" }, column.GetArticles(ArticleActiveMode.Active).Select(a => a.Name));
        Assert.Equal(3, _project.ParagraphColumnManager.CountArticlesForParagraphColumn(column.ID, ArticleActiveMode.All));
    }
}
