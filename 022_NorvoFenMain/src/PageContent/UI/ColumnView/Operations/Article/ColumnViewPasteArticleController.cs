using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Article.Devices;
using NorvoFen.Main.ContentOperations.Article.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;

/// <summary>
/// An <see cref="ArticlePasteController"/> wrapper for the page content column view.
/// </summary>
internal sealed class ColumnViewPasteArticleController
{
    /// <summary>
    /// Gets the column information instance on which this class operates.
    /// </summary>
    private readonly PageContentOneColumnComponentModel? _columnInfo;

    /// <summary>
    /// Gets the page ID which must correspond to the tree control.
    /// </summary>
    private readonly int _pageId;

    /// <summary>
    /// Creates a new instance of the article paste controller.
    /// </summary>
    /// <param name="columnInfo">The <see cref="PageContentOneColumnComponentModel"/> instance</param>
    /// <param name="model">The <see cref="PageContentColumnViewComponentModel"/> which hosts 
    /// the given column information or null if there is no model.</param>
    /// <param name="pageId">The page ID which must correspond to the given tree control.</param>
    public ColumnViewPasteArticleController(PageContentOneColumnComponentModel? columnInfo, PageContentColumnViewComponentModel? model, int pageId)
    {
        _columnInfo = columnInfo;
        _pageId = pageId;
    }

    /// <summary>
    /// Pastes articles from copy buffer.
    /// </summary>
    /// <returns><see langword="true"/> if articles could be pasted; otherwise <see langword="false"/>.</returns>
    public bool PasteArticles(bool asSymlink)
    {
        // The paste target is worked out just as for an add. A null page from the lookup is passed
        // on, because the operator only silences the compiler.
        ArticleAddInformation add = ColumnViewAddArticleController.CreateAddInformation(_columnInfo?.TreeDataSource ?? [], _columnInfo?.CurrentlySelectedModel, _columnInfo?.AreaInfo?.Name ?? string.Empty, MainHost.Instance.Project.PageManager.GetPageByID(_pageId)!);
        add.AsSymlink = asSymlink;
        ArticlePasteController controller = new ArticlePasteController();
        return controller.PasteArticle(add);
    }
}
