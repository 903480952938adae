using NorvoFen.Main.ContentOperations.Article.Copy;
using NorvoFen.Main.ContentOperations.Article.Devices;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;

/// <summary>
/// An <see cref="ArticleCopyController"/> wrapper for the page content column view.
/// </summary>
internal sealed class ColumnViewCopyArticleController
{
    /// <summary>
    /// Creates a new instance of the article copy controller.
    /// </summary>
    /// <param name="columnInfo">The <see cref="PageContentOneColumnComponentModel"/> instance</param>
    /// <param name="model">The <see cref="PageContentColumnViewComponentModel"/> which hosts 
    /// the given column information or null if there is no model.</param>
    public ColumnViewCopyArticleController(PageContentOneColumnComponentModel? columnInfo, PageContentColumnViewComponentModel? model)
    {
        // nothing
    }
}
