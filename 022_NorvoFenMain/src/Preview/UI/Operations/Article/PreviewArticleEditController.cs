/*
 * Opens the article editor for one article and refreshes the preview only when the editor reports
 * changed content. The refresh runs on a thread-pool item, using a fast notification when allowed
 * and otherwise a rebuild of the current page queued for idle time.
 */
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Article.Edit;
using NorvoFen.Main.Preview.UI.Operations.Article.FastUpdateInsertDelete;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.Preview.UI.Operations.Article;

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
internal sealed class PreviewArticleEditController
{
    private readonly MainIndex? _MainIndex;

    public PreviewArticleEditController(MainIndex? owner) => _MainIndex = owner;

    public async Task EditArticle(int articleID, long formFieldID = 0)
    {
        var project = MainHost.Instance.Project;

        var article = project.ArticleManager.GetArticleByID(articleID);
        PreviewArticleCutController.CheckArticleExists(articleID, article);

        // formFieldID is passed through unchanged; a false result means no content change, so no
        // refresh or UI update follows.
        var contentChanged = await new ArticleEditController(_MainIndex).EditArticle(article, formFieldID);
        if (contentChanged)
        {
            ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite oder des Artikels nach Artikel-Bearbeitung.", _ =>
            {
                // Fast? Use fast!
                var isDone = false;
                if (PreviewFastUpdateOrInsertOrDeleteNotificationController.CanFastUpdate(article))
                    isDone = PreviewFastUpdateOrInsertOrDeleteNotificationController.NotifyPreviewAboutFastUpdateArticleEdited(_MainIndex, article);

                // This is the fallback when the fast path is not allowed or returns false; unlike
                // the delete case, the edited article is passed as the "article" command argument.
                if (!isDone)
                    MainHost.Instance.IdleQueueProcessor.Add("Generierung der Seite oder des Artikels nach Artikel-Bearbeitung.",
                        () => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage,
                        new UICommandArgs().SetValue("article", article)));
            });
            _MainIndex?.PerformUpdateUI();
        }
    }
}
