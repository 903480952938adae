/*
 * Deletes one article from the preview by looking it up by ID, running the shared delete flow, and
 * then refreshing the preview. The refresh runs on a thread-pool item, while the UI update is
 * requested at once, so the two are not ordered against each other. A WantGoto result also moves
 * the main tree to the page and article the delete step returns.
 */
using System;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Article.Delete;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Preview.UI.Operations.Article.FastUpdateInsertDelete;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Preview.UI.Operations.Article;

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
internal sealed class PreviewArticleDeleteController
{
    private readonly MainIndex? _MainIndex;

    public PreviewArticleDeleteController(MainIndex? owner) => _MainIndex = owner;

    public async Task DeleteArticle(int articleID)
    {
        var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID);
        PreviewArticleCutController.CheckArticleExists(articleID, article);
        // When the lookup yields null, the method ends without any delete, rebuild or navigation.
        if (article != null)
        {
            // The owner must be non-null on this path, since its Modal and Swal are handed to the
            // delete controller.
            var deleteResult = await new ArticleDeleteController(_MainIndex!.Modal, _MainIndex.Swal).DeleteArticles([article]);
            // WasDeleted and WantGoto both trigger the refresh; only a cancel skips it.
            if (deleteResult.DeleteResult != ArticleDeleteResult.WasCanceled)
            {
                ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Artikel-Löschen.",
                    _ =>
                    {
                        var isDone = false;
                        // The fast notification is tried only when CanFastDelete allows it; if it
                        // is not allowed or returns false, a full rebuild of the current page is
                        // queued for idle time.
                        if (PreviewFastUpdateOrInsertOrDeleteNotificationController.CanFastDelete(article))
                            isDone = PreviewFastUpdateOrInsertOrDeleteNotificationController.NotifyPreviewAboutFastUpdateArticleDeleted(_MainIndex, article);

                        if (!isDone)
                            MainHost.Instance.IdleQueueProcessor.Add("Generierung der Seite nach Artikel-Löschen.",
                                () => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage));
                    });
                _MainIndex?.PerformUpdateUI();
            }

            switch (deleteResult.DeleteResult)
            {
                case ArticleDeleteResult.WasDeleted:
                case ArticleDeleteResult.WasCanceled:
                    // Do nothing.
                    break;
                case ArticleDeleteResult.WantGoto:
                    MainTreeGotoController.Goto(new GotoSelectInfo
                    {
                        PageID = deleteResult.PageID,
                        ID = deleteResult.ArticleID,
                        Type = AreaNodeType.Article
                    });
                    break;
                // Any result value other than the three handled ones throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        await Task.CompletedTask;
    }
}
