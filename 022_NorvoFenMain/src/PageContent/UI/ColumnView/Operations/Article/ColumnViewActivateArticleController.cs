using NorvoFen.Main.ContentOperations.Article.Activate;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;

/// <summary>
/// An <see cref="ArticleActivateController"/> wrapper for the page content column view which uses the selected items on that content to toggle item active state.
/// </summary>
/// <seealso cref="NorvoFen.Main.PageContent.UI.ColumnView.Content.PageContentOneColumnComponentModel.CurrentlySelectedModel"/>
internal sealed class ColumnViewActivateArticleController
{
    /// <summary>
    /// Gets the column information instance on which this class operates.
    /// </summary>
    private readonly PageContentOneColumnComponentModel? _columnInfo;

    /// <summary>
    /// Gets the model on which this class operates.
    /// </summary>
    private readonly PageContentColumnViewComponentModel _model;

    /// <summary>
    /// Creates a new instance of the article activate controller.
    /// </summary>
    /// <param name="columnInfo">The <see cref="PageContentOneColumnComponentModel"/> instance</param>
    /// <param name="model">The <see cref="PageContentColumnViewComponentModel"/> which hosts 
    /// the given column information or null if there is no model.</param>
    public ColumnViewActivateArticleController(PageContentOneColumnComponentModel? columnInfo, PageContentColumnViewComponentModel? model)
    {
        _columnInfo = columnInfo;
        // The null-forgiving operator only silences the compiler; a null model is stored as is,
        // and ToggleArticlesActiveState then fails when it reads MainIndex.
        _model = model!;
    }

    /// <summary>
    /// Toggles all selected articles active state.
    /// </summary>
    /// <seealso cref="NorvoFen.Main.PageContent.UI.ColumnView.Content.PageContentOneColumnComponentModel.CurrentlySelectedModel"/>
    public void ToggleArticlesActiveState()
    {
        // A new inner controller is built per call, so no state is kept between toggles.
        ArticleActivateController controller = new ArticleActivateController(_model.MainIndex);
        // UnwindAll mode supplies the article list; a null list becomes an empty array, so the
        // inner controller always gets a non-null array. A null column info throws here.
        controller.ToggleArticlesActiveState(_columnInfo!.CurrentlySelectedModel.ColumnViewListItemTypedSelection(ColumnViewListItemTypedSelectionMode.UnwindAll).Articles ?? []);
    }
}
