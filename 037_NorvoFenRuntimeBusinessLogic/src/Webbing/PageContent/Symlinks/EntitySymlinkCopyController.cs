using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;

/// <summary>Puts links to one article on many pages at once, and takes them off again.</summary>
public class EntitySymlinkCopyController
{
    public EntitySymlinkCopyController(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>
    /// Puts a link to the entity's original on each page, in the same area, at the top or the
    /// bottom of the area's first column (a container, paragraph and column are made when the
    /// area has none). Pages that hold the original or a link to it already are left out.
    /// </summary>
    public EntitySymlinkMassCopyToPagesResult MassCopyToPages(StoreInformation storeInformation, ISymlinkableEntity entity, int[] pageIDs, bool addToTop)
    {
        if (entity == null) throw new ArgumentNullException(nameof(entity));
        if (entity.SymlinkElementType != SymlinkElementType.Article) throw new NotSupportedException($"Verknüpfungen von „{entity.SymlinkElementType}“ werden nicht unterstützt.");
        var original = WebProject.ArticleManager.GetArticleByID(entity.SymlinkOriginalID)
                       ?? throw new InvalidOperationException($"Der Artikel mit ID {entity.SymlinkOriginalID} besteht nicht.");

        var notCopied = new List<EntitySymlinkMassCopyToPagesNotCopiedResultItem>();
        var added = 0;
        foreach (var pageID in (pageIDs ?? Array.Empty<int>()).Distinct())
        {
            var page = WebProject.PageManager.GetPageByID(pageID);
            if (page == null || page.IsProjectFolder)
            {
                notCopied.Add(new EntitySymlinkMassCopyToPagesNotCopiedResultItem { PageID = pageID, PageName = page?.Name, Reason = "Die Seite kann keine Inhalte aufnehmen." });
                continue;
            }

            if (WebProject.ArticleManager.GetArticles(page, false).Any(a => a.ID == original.ID || a.TargetArticleID == original.ID))
            {
                notCopied.Add(new EntitySymlinkMassCopyToPagesNotCopiedResultItem { PageID = pageID, PageName = page.Name, Reason = "Die Seite enthält den Artikel schon." });
                continue;
            }

            var column = firstColumnOfArea(page, original.AreaName, storeInformation);
            var articles = column.GetArticles();
            var link = new WebArticle(WebProject);
            ArticleCloneController.CopyAndStoreDeepIncludingAssets(link, original, page, null, storeInformation, true);
            link.OrderPosition = articles.Count == 0 ? 0 : addToTop ? articles.Min(a => a.OrderPosition) - 1 : articles.Max(a => a.OrderPosition) + 1;
            link.ParagraphColumn = column;
            link.Store(storeInformation);
            added++;
        }

        return new EntitySymlinkMassCopyToPagesResult { AddedCount = added, NotCopiedInfos = notCopied.ToArray() };
    }

    /// <summary>
    /// Takes the links to the original element off the pages; a container that is left without
    /// articles goes with them. Returns how many links were removed.
    /// </summary>
    public int MassRemoveFromPages(StoreInformation storeInformation, int originalElementID, SymlinkElementType elementType, int[] pageIDs)
    {
        if (elementType != SymlinkElementType.Article) throw new NotSupportedException($"Verknüpfungen von „{elementType}“ werden nicht unterstützt.");
        var removed = 0;
        foreach (var pageID in (pageIDs ?? Array.Empty<int>()).Distinct())
        {
            var page = WebProject.PageManager.GetPageByID(pageID);
            if (page == null) continue;
            foreach (var link in WebProject.ArticleManager.GetArticles(page, false).Where(a => a.TargetArticleID == originalElementID))
            {
                var container = link.Container;
                link.Delete(storeInformation);
                removed++;
                if (container != null && container.Paragraphs.All(p => p.Columns.All(c => c.GetArticles().Count == 0))) container.Delete(storeInformation);
            }
        }

        return removed;
    }

    private WebParagraphColumn firstColumnOfArea(Pages.WebPage page, string? areaName, StoreInformation storeInformation)
    {
        var container = WebProject.ContainerManager.GetContainersForPageAndArea(page, areaName).FirstOrDefault();
        if (container == null)
        {
            container = new WebContainer(WebProject) { Page = page, AreaName = areaName };
            container.Store(storeInformation);
        }

        var paragraph = container.Paragraphs.FirstOrDefault();
        if (paragraph == null)
        {
            paragraph = new WebParagraph(WebProject) { Container = container };
            paragraph.Store(storeInformation);
        }

        var column = paragraph.Columns.FirstOrDefault();
        if (column == null)
        {
            column = new WebParagraphColumn(WebProject) { Paragraph = paragraph };
            column.Store(storeInformation);
        }

        return column;
    }
}
