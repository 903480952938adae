using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.ContentOperations.Article.MoveUpDown;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

/// <summary>
/// Preview article change order controller.
/// </summary>
internal sealed class PreviewArticleChangeOrderController
{
    #region Fields

    private readonly IUpdateUI owner;

    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewArticleChangeOrderController(IUpdateUI owner)
    {
        this.owner = owner;
    }

    #endregion


    #region Other

    /// <summary>
    /// Articles the reorder.
    /// </summary>
    /// <param name="reorderArticlesInformation">The reorder articles information.</param>
    public bool ReorderArticles(ArticlesReorderInformation reorderArticlesInformation)
    {
        // Only a successful reorder queues a rebuild; the method returns whether the reorder
        // happened.
        if (new ArticleChangeOrderController(this.owner).ReorderArticles(reorderArticlesInformation))
        {
            // Parameters...
            var args = new UICommandArgs();

            // Rebuild page / current article...
            MainHost.Instance.IdleQueueProcessor.Add(nameof(this.ReorderArticles), () =>
            {
                // The empty args are created outside the queued action and captured by it; the UI
                // refresh follows the rebuild inside the same action.
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, args);

                this.owner.PerformUpdateUI(null);
            });

            return true;
        }

        return false;
    }

    #endregion
}
