using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;

/// <summary>
/// After the content of an element changed (an article added, moved or removed), the containers,
/// paragraphs and columns that are symbolic links to it get its content again: their children are
/// replaced by links to the target's children (an article link shows its target's values anyway).
/// </summary>
public class EntitySymlinkUpToDateEnsurer
{
    public EntitySymlinkUpToDateEnsurer(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>
    /// Brings the links to the changed element up to date (for an article: to its column); with
    /// <paramref name="withParent"/> also the links to its paragraph and container. Returns how many links were renewed.
    /// </summary>
    public int EnsurePossibleSymlinksUpToDate(StoreInformation storeInformation, ISymlinkableEntity? changed, bool withParent = false)
    {
        var column = changed switch
        {
            WebArticle a => a.ParagraphColumn,
            WebParagraphColumn c => c,
            _ => null,
        };
        var paragraph = changed as WebParagraph ?? column?.Paragraph;
        var container = changed as WebContainer ?? paragraph?.Container;
        var includeParents = withParent || changed is WebArticle;

        var renewed = 0;
        if (column != null) renewed += renewColumnLinks(storeInformation, column);
        if (paragraph != null && (includeParents || changed is WebParagraph)) renewed += renewParagraphLinks(storeInformation, paragraph);
        if (container != null && (includeParents || changed is WebContainer)) renewed += renewContainerLinks(storeInformation, container);
        return renewed;
    }

    public int EnsurePossibleSymlinksUpToDate(StoreInformation storeInformation, ISymlinkableEntity? changed, ThreadPoolUsage threadPoolUsage, bool withParent = false) =>
        EnsurePossibleSymlinksUpToDate(storeInformation, changed, withParent);

    private List<T> linksTo<T>(string tableName, string targetColumn, int id, Func<T> factory) where T : PageContentEntityBase =>
        id <= 0 ? new List<T>() : PageContentQuery.Read(WebProject, tableName, $@"[{targetColumn}] = @ID", factory, (@"@ID", (object)id));

    private int renewColumnLinks(StoreInformation si, WebParagraphColumn target)
    {
        var links = linksTo(WebParagraphColumn.ParagraphColumnTableName, @"TargetParagraphColumnID", target.ID, () => new WebParagraphColumn(WebProject));
        foreach (var link in links)
        {
            foreach (var article in link.GetArticles()) article.Delete(si);
            foreach (var article in target.GetArticles())
                ArticleCloneController.CopyAndStoreDeepIncludingAssets(new WebArticle(WebProject), article, link.Page!, link, si, true);
        }

        return links.Count;
    }

    private int renewParagraphLinks(StoreInformation si, WebParagraph target)
    {
        var links = linksTo(WebParagraph.ParagraphTableName, @"TargetParagraphID", target.ID, () => new WebParagraph(WebProject));
        foreach (var link in links)
        {
            foreach (var column in link.Columns) column.Delete(si);
            foreach (var column in target.Columns)
                ParagraphColumnCloneController.CopyAndStoreDeepIncludingAssets(new WebParagraphColumn(WebProject), column, link.Page!, link, si, true);
        }

        return links.Count;
    }

    private int renewContainerLinks(StoreInformation si, WebContainer target)
    {
        var links = linksTo(WebContainer.ContainerTableName, @"TargetContainerID", target.ID, () => new WebContainer(WebProject));
        foreach (var link in links)
        {
            foreach (var paragraph in link.Paragraphs) paragraph.Delete(si);
            foreach (var paragraph in target.Paragraphs)
                ParagraphCloneController.CopyAndStoreDeepIncludingAssets(new WebParagraph(WebProject), paragraph, link.Page!, link, si, true);
        }

        return links.Count;
    }
}
