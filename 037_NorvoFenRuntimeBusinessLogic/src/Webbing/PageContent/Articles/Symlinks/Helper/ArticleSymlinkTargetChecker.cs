using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;

/// <summary>
/// Whether content about to be deleted holds targets of symbolic links (articles or elements that
/// links elsewhere show): deleting them changes those pages too.
/// </summary>
public class ArticleSymlinkTargetChecker
{
    public bool DoesContainSymlinkTargetArticles(IEnumerable<WebArticle?>? articles) =>
        (articles ?? Enumerable.Empty<WebArticle?>()).Any(a => a != null && !a.IsSymlink && a.IsTarget);

    public bool DoesContainSymlinkTargetArticles(IEnumerable<WebParagraphColumn?>? columns) =>
        (columns ?? Enumerable.Empty<WebParagraphColumn?>()).Any(c => c != null && ((!c.IsSymlink && c.IsTarget) || DoesContainSymlinkTargetArticles(c.GetArticles())));

    public bool DoesContainSymlinkTargetArticles(IEnumerable<WebParagraph?>? paragraphs) =>
        (paragraphs ?? Enumerable.Empty<WebParagraph?>()).Any(p => p != null && ((!p.IsSymlink && p.IsTarget) || DoesContainSymlinkTargetArticles(p.Columns)));

    public bool DoesContainSymlinkTargetArticles(IEnumerable<WebContainer?>? containers) =>
        (containers ?? Enumerable.Empty<WebContainer?>()).Any(c => c != null && ((!c.IsSymlink && c.IsTarget) || DoesContainSymlinkTargetArticles(c.Paragraphs)));

    public bool DoesContainSymlinkTargetArticles(WebPage? page) =>
        page != null && DoesContainSymlinkTargetArticles(page.WebProject.ContainerManager.GetContainersForPage(page));
}
