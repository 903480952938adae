using NorvoFen.Main.ContentOperations.Article.Delete;
using NorvoFen.Main.ContentOperations.Article.Devices;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;

/// <summary>
/// An <see cref="ArticleDeleteController"/> wrapper for the page content column view.
/// </summary>
/// <param name="columnInfo">The <see cref="PageContentOneColumnComponentModel"/> instance</param>
/// <param name="model">The <see cref="PageContentColumnViewComponentModel"/> which hosts 
/// the given column information or null if there is no model.</param>
internal sealed class ColumnViewDeleteArticleController(PageContentOneColumnComponentModel? columnInfo, PageContentColumnViewComponentModel? model)
{
    /// <summary>
    /// Gets the column information instance on which this class operates.
    /// </summary>
    private readonly PageContentOneColumnComponentModel? _columnInfo = columnInfo;

    /// <summary>
    /// Gets the model on which this class operates.
    /// </summary>
    private readonly PageContentColumnViewComponentModel? _model = model!;

    /// <summary>
    /// Deletes the articles on the current tree selected node.
    /// </summary>
    /// <returns>The delete controller result or <see cref="ArticleDeleteResult.None"/> if nothing was deleted.</returns>
    /// <param name="articles">The articles to delete.</param>
    /// <param name="info">The optional deletion information</param>
    public async Task<ArticleDeleteResult> DeleteArticles(IEnumerable<WebArticle> articles, ArticleDeleteInformation? info = null)
    {
        // Without column info nothing is deleted and no dialog is shown.
        if (_columnInfo is null)
        {
            return ArticleDeleteResult.None;
        }

        // Materializing first lets the emptiness check and the delete call see the same items.
        WebArticle[] selectedArticles = articles.ToArray();

        if (selectedArticles.Any())
        {
            // The model is assumed non-null here; only column info was checked above.
            ArticleDeleteController controller = new ArticleDeleteController(_model!.MainIndex.Modal, _model.MainIndex.Swal);
            // The inner controller may ask the user through the modal and alert services, so this
            // call can finish with nothing deleted.
            ArticleDeleteResultInformation result = await controller.DeleteArticles(selectedArticles, info);

            switch (result.DeleteResult)
            {
                case ArticleDeleteResult.None:
                case ArticleDeleteResult.WasDeleted:
                    break;

                // WantGoto navigates the main tree to the related article reported in the result.
                case ArticleDeleteResult.WantGoto:
                    MainTreeGotoController.Goto(new GotoSelectInfo
                    {
                        PageID = result.PageID,
                        ID = result.ArticleID,
                        Type = AreaNodeType.Article,
                    });
                    break;

                default:
                    // A new result value must be handled here, or deleting will throw after the
                    // delete has already run.
                    throw new ArgumentOutOfRangeException();
            }

            return result.DeleteResult;
        }

        return ArticleDeleteResult.None;
    }
}
