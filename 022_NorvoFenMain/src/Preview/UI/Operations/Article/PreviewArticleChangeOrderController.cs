/*
 * Reorders articles through the shared change-order controller and returns that controller's
 * result unchanged. Only on success does it defer a current-page rebuild and a UI refresh to the
 * idle queue.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Article.MoveUpDown;

namespace NorvoFen.Main.Preview.UI.Operations.Article
{
    internal sealed class PreviewArticleChangeOrderController
    {
        private IUpdateUI _owner;

        public PreviewArticleChangeOrderController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public bool ReorderArticles(ArticlesReorderInformation reorderArticlesInformation)
        {
            if (new ArticleChangeOrderController(_owner).ReorderArticles(reorderArticlesInformation))
            {
                var args = new UICommandArgs();

                // At idle time the rebuild runs only if the command is enabled; there is no retry.
                // The UI refresh in the same item runs either way.
                MainHost.Instance.IdleQueueProcessor.Add("ReorderArticles",
                    () =>
                        {
                            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, args);
                            _owner.PerformUpdateUI(null);
                        });

                return true;
            }

            return false;
        }
    }
}
