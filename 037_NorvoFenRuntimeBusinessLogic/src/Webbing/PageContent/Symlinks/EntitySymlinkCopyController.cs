using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;

/// <summary>Puts links to one article, container, paragraph or column on many pages at once, and takes them off again.</summary>
public class EntitySymlinkCopyController
{
    public EntitySymlinkCopyController(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>
    /// Puts a link to the entity's original on each page, in the same area: a container among the
    /// area's containers, a paragraph into its first own container (no link), a column into the first own
    /// paragraph, an article into the first own column (what the area lacks of these is made), at the top
    /// or the bottom, so that each link comes off alone.
    /// Pages that hold the original or a link to it already are left out.
    /// </summary>
    public EntitySymlinkMassCopyToPagesResult MassCopyToPages(StoreInformation storeInformation, ISymlinkableEntity entity, int[] pageIDs, bool addToTop)
    {
        if (entity == null) throw new ArgumentNullException(nameof(entity));
        var original = getElement(entity.SymlinkElementType, entity.SymlinkOriginalID)
                       ?? throw new InvalidOperationException($"Das Element mit ID {entity.SymlinkOriginalID} besteht nicht.");
        var pagesWithLinks = EntitySymlinkHelper.GetPageIDsWithContentThatPointToEntity(WebProject, original.ID, entity.SymlinkElementType).ToList();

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

            if (page.ID == original.PageID || pagesWithLinks.Contains(page.ID))
            {
                notCopied.Add(new EntitySymlinkMassCopyToPagesNotCopiedResultItem { PageID = pageID, PageName = page.Name, Reason = "Die Seite enthält das Element schon." });
                continue;
            }

            switch (original)
            {
                case WebContainer container:
                    var containers = WebProject.ContainerManager.GetContainersForPageAndArea(page, container.AreaName);
                    place(ContainerCloneController.CopyContainerToPage(container, page, storeInformation, true), containers, addToTop, storeInformation);
                    break;
                case WebParagraph paragraph:
                    var target = firstContainerOfArea(page, paragraph.AreaName, storeInformation);
                    var paragraphs = target.Paragraphs;
                    place(paragraph.CopyParagraphToContainer(target, storeInformation, true), paragraphs, addToTop, storeInformation);
                    break;
                case WebParagraphColumn column:
                    var into = firstParagraphOfArea(page, column.AreaName, storeInformation);
                    var columns = into.Columns;
                    var columnLink = new WebParagraphColumn(WebProject);
                    ParagraphColumnCloneController.CopyAndStoreDeepIncludingAssets(columnLink, column, page, into, storeInformation, true);
                    columnLink.TargetParagraphColumnID = column.ID;
                    place(columnLink, columns, addToTop, storeInformation);
                    break;
                default:
                    var article = (WebArticle)original;
                    var articleColumn = firstColumnOfArea(page, article.AreaName, storeInformation);
                    var articles = articleColumn.GetArticles();
                    var link = new WebArticle(WebProject);
                    ArticleCloneController.CopyAndStoreDeepIncludingAssets(link, article, page, null, storeInformation, true);
                    link.ParagraphColumn = articleColumn;
                    place(link, articles, addToTop, storeInformation);
                    break;
            }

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
        var removed = 0;
        foreach (var pageID in (pageIDs ?? Array.Empty<int>()).Distinct())
        {
            var page = WebProject.PageManager.GetPageByID(pageID);
            if (page == null) continue;
            foreach (var link in linksOnPage(page, elementType).Where(l => ((ISymlinkableEntity)l).IsSymlink && ((ISymlinkableEntity)l).SymlinkOriginalID == originalElementID))
            {
                var container = link switch
                {
                    WebArticle a => a.Container,
                    WebParagraph p => p.Container,
                    WebParagraphColumn c => c.Container,
                    _ => null,
                };
                link.Delete(storeInformation);
                removed++;
                if (container != null && container.Paragraphs.All(p => p.Columns.All(c => c.GetArticles().Count == 0))) container.Delete(storeInformation);
            }
        }

        return removed;
    }

    private PageContentEntityBase? getElement(SymlinkElementType type, int id) => type switch
    {
        SymlinkElementType.Container => WebProject.ContainerManager.GetContainerByID(id),
        SymlinkElementType.Paragraph => WebProject.ParagraphManager.GetParagraphByID(id),
        SymlinkElementType.ParagraphColumn => WebProject.ParagraphColumnManager.GetParagraphColumnByID(id),
        _ => WebProject.ArticleManager.GetArticleByID(id),
    };

    private IEnumerable<PageContentEntityBase> linksOnPage(Pages.WebPage page, SymlinkElementType type) => type switch
    {
        SymlinkElementType.Container => WebProject.ContainerManager.GetContainersForPage(page),
        SymlinkElementType.Paragraph => WebProject.ParagraphManager.GetParagraphsForPage(page.ID),
        SymlinkElementType.ParagraphColumn => WebProject.ParagraphManager.GetParagraphsForPage(page.ID).SelectMany(p => p.Columns),
        _ => WebProject.ArticleManager.GetArticles(page, false),
    };

    /// <summary>Stores the link at the top or the bottom of the elements it was put beside.</summary>
    private static void place(PageContentEntityBase link, IEnumerable<PageContentEntityBase> siblings, bool addToTop, StoreInformation storeInformation)
    {
        var positions = siblings.Select(s => s.OrderPosition).ToList();
        link.OrderPosition = positions.Count == 0 ? 0 : addToTop ? positions.Min() - 1 : positions.Max() + 1;
        link.Store(storeInformation);
    }

    private WebContainer firstContainerOfArea(Pages.WebPage page, string? areaName, StoreInformation storeInformation)
    {
        var container = WebProject.ContainerManager.GetContainersForPageAndArea(page, areaName).FirstOrDefault(c => !c.IsSymlink);
        if (container == null)
        {
            container = new WebContainer(WebProject) { Page = page, AreaName = areaName };
            container.Store(storeInformation);
        }

        return container;
    }

    private WebParagraph firstParagraphOfArea(Pages.WebPage page, string? areaName, StoreInformation storeInformation)
    {
        var container = firstContainerOfArea(page, areaName, storeInformation);
        var paragraph = container.Paragraphs.FirstOrDefault(p => !p.IsSymlink);
        if (paragraph == null)
        {
            paragraph = new WebParagraph(WebProject) { Container = container };
            paragraph.Store(storeInformation);
        }

        return paragraph;
    }

    private WebParagraphColumn firstColumnOfArea(Pages.WebPage page, string? areaName, StoreInformation storeInformation)
    {
        var paragraph = firstParagraphOfArea(page, areaName, storeInformation);
        var column = paragraph.Columns.FirstOrDefault(c => !c.IsSymlink);
        if (column == null)
        {
            column = new WebParagraphColumn(WebProject) { Paragraph = paragraph };
            column.Store(storeInformation);
        }

        return column;
    }
}
