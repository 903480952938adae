using NorvoFen.Main.ContentOperations.Article.Cut;
using NorvoFen.Main.ContentOperations.Article.Devices;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;

/// <summary>
/// An <see cref="ArticleCutController"/> wrapper for the page content column view.
/// </summary>
internal sealed class ColumnViewCutArticleController
{
    /// <summary>
    /// Creates a new instance of the article cut controller.
    /// </summary>
    /// <param name="columnInfo">The <see cref="PageContentOneColumnComponentModel"/> instance</param>
    /// <param name="model">The <see cref="PageContentColumnViewComponentModel"/> which hosts 
    /// the given column information or null if there is no model.</param>
    public ColumnViewCutArticleController(PageContentOneColumnComponentModel? columnInfo, PageContentColumnViewComponentModel? model)
    {
        // nothing
    }

    /// <summary>
    /// Cuts the articles on the current tree selected node.
    /// </summary>
    /// <param name="articles">The articles to cut.</param>
    public void CutArticles(IEnumerable<WebArticle> articles)
    {
        // The sequence is materialized once, so a lazy query is not enumerated more than once by
        // the inner controller.
        ArticleCutController controller = new ArticleCutController();
        controller.CutArticles(articles.ToArray());
    }
}
