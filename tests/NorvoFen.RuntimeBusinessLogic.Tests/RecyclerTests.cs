using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class RecyclerTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void ADeletedPageComesBackWithItsContentFromTheRecycleBin()
    {
        using var project = _fixture.Open();
        var folder = project.PageManager.RootProjectFolder!;
        var page = WebPageManager.FactorNewPage(folder);
        page.Name = "Team";
        page.Store(StoreInformation.All);
        var sub = WebPageManager.FactorNewPage(page);
        sub.Name = "Anna";
        sub.Store(StoreInformation.All);
        var container = new WebContainer(project) { Page = page, AreaName = "content" };
        container.Store(StoreInformation.All);
        var paragraph = new WebParagraph(project) { Container = container };
        paragraph.Store(StoreInformation.All);
        var column = new WebParagraphColumn(project) { Paragraph = paragraph };
        column.Store(StoreInformation.All);
        var article = new WebArticle(project) { ParagraphColumn = column, StyleName = "text" };
        article.Values["title"] = "Wir";
        article.Store(StoreInformation.All);

        var notifier = new RecyclerItemDeletionNotifier(project);
        notifier.NotifyAboutToDelete(page);
        notifier.NotifyAboutToDelete(article, nonRedundant: false);
        var objectID = page.ObjectID;
        page.Delete(StoreInformation.All);
        Assert.Null(project.PageManager.GetPageByObjectIDLazy(objectID));

        var bin = new RecyclerController(project);
        var item = Assert.Single(bin.GetDeletedItems(false));
        Assert.Equal(DeletedItemType.Page, item.Type);
        Assert.Equal("Team", item.UserReadableName);
        Assert.Equal(2, bin.GetDeletedItems(true).Count);

        var read = bin.GetDeletedItem(item.LoadedFromFolder)!;
        var restored = new RecyclerItemDeserializationController(project).ImportPage(read, folder);
        Assert.Equal("Team", restored.Name);
        Assert.Equal(objectID, restored.ObjectID);
        Assert.Equal("Anna", Assert.Single(restored.ChildPages).Name);
        var restoredArticle = Assert.Single(project.PageManager.GetArticles(restored, PageActiveMode.All));
        Assert.Equal("Wir", restoredArticle.Values["title"]);

        // An article without a column of its own is put into a new container at the end of its area.
        var articleItem = bin.GetDeletedItems(true).Single(i => i.Type == DeletedItemType.Article);
        var again = new RecyclerItemDeserializationController(project).ImportArticle(articleItem, restored, null, null, null);
        Assert.Equal("content", again.AreaName);
        Assert.Equal(2, project.ContainerManager.GetContainersForPageAndArea(restored, "content").Count);

        bin.DeleteDeletedItem(read);
        Assert.Empty(bin.GetDeletedItems(false));
        Assert.Equal(0, new RecyclerAutoCleanupController(project).CleanupOldEntries());
        bin.DeleteAllDeletedItem();
        Assert.Empty(bin.GetDeletedItems(true));
    }
    [Fact]
    public void APeekedLinkWhoseTargetIsGoneMayNotBePasted()
    {
        using var project = _fixture.Open();
        var page = WebPageManager.FactorNewPage(project.PageManager.RootProjectFolder!);
        page.Name = "Links";
        page.Store(StoreInformation.All);
        var container = new WebContainer(project) { Page = page, AreaName = "content" };
        container.Store(StoreInformation.All);
        var paragraph = new WebParagraph(project) { Container = container };
        paragraph.Store(StoreInformation.All);
        var column = new WebParagraphColumn(project) { Paragraph = paragraph };
        column.Store(StoreInformation.All);
        var target = new WebArticle(project) { ParagraphColumn = column, StyleName = "text" };
        target.Store(StoreInformation.All);
        var otherColumn = new WebParagraphColumn(project) { Paragraph = paragraph };
        otherColumn.Store(StoreInformation.All);
        var link = new WebArticle(project) { ParagraphColumn = otherColumn, StyleName = "text", TargetArticleID = target.ID };
        link.Store(StoreInformation.All);

        var item = new RecyclerItemDeletionNotifier(project).NotifyAboutToDelete(otherColumn)!;
        var controller = new RecyclerItemDeserializationController(project);
        var peeked = Assert.Single(controller.PeekColumnArticleModels(item));
        Assert.Equal("text", peeked.StyleName);
        Assert.True(ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(peeked));

        target.Delete(StoreInformation.All);
        Assert.False(ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(Assert.Single(controller.PeekColumnArticleModels(item))));
        Assert.Empty(controller.PeekContainerArticleModels(item));
    }
}
