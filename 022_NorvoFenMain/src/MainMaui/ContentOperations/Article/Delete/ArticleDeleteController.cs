/*
 * Deletes articles after user confirmation. A dialog lists the articles and returns OK, Retry or
 * something else. On OK, a second prompt about symlink targets can still cancel. Then, for each
 * article, the code checks delete rights, works out which enclosing element goes with it, and
 * notifies the recycler. It deletes the article and finally hands its former column to the column
 * clean-up. Retry returns a request to navigate to the page and article chosen in the dialog.
 * ArticleDeleteInformation customises the dialog, and ArticleDeleteResultInformation reports the
 * outcome.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Project.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using System.Windows.Forms;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Delete;

internal sealed class ArticleDeleteController
{
    public ArticleDeleteController()
    {
    }

    /// <summary>
    /// An empty array returns WasCanceled without showing any dialog; info may be null.
    /// </summary>
    public ArticleDeleteResultInformation DeleteArticles(WebArticle[] articles, ArticleDeleteInformation? info = null)
    {
        if (articles.Length != 0)
        {
            using var form = new DeleteUsedElementForm();
            form.Initialize(info);
            // With no info, the extra count shown is 0.
            form.SetCount(info?.AdditionalCount ?? 0);
            form.SetElement(articles.ToList());
            // The dialog is owned by whichever form MainHost reports as active.
            var res = form.ShowDialog(MainHost.GetIntelligentActiveForm());
            switch (res)
            {
                case DialogResult.OK:
                    {
                        // Asks whether symlinked targets may go; any answer other than
                        // Continue cancels the whole batch.
                        var result = SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget(MainHost.GetIntelligentActiveForm(), articles.Length, () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(articles));
                        if (result == SymlinkDeleteWarnResult.Continue)
                        {
                            foreach (var article in articles)
                            {
                                // The ticket is held for the rest of the iteration, so it spans
                                // the notifications and the Delete call.
                                using var ticket = article.WebProject.AccessControlCentral.Check(AccessOperation.Delete, article);
                                // Column, paragraph and container are read before Delete so that
                                // they are still available afterwards, for notification and for
                                // the empty-column check.
                                var paraCol = article.ParagraphColumn;
                                var para = article.Paragraph;
                                var container = article.Container;

                                // The effect must be computed before Delete, while the article
                                // still sits in its structure.
                                var futureResult = ArticleDeletionController.CalcResultOnFutureDeletion(article);

                                switch (futureResult.What)
                                {
                                    case ArticleDeletionEffect.None:
                                        // only article will be deleted
                                        new RecyclerItemDeletionNotifier(article.WebProject).NotifyAboutToDelete(article, true);
                                        break;

                                    case ArticleDeletionEffect.Paragraph:
                                        // article and paragraph will be deleted
                                        new RecyclerItemDeletionNotifier(article.WebProject).NotifyAboutToDelete(para!, true);
                                        new RecyclerItemDeletionNotifier(article.WebProject).NotifyAboutToDelete(article, false);
                                        break;

                                    case ArticleDeletionEffect.ParagraphColumn:
                                        // article and paragraph column will be deleted
                                        new RecyclerItemDeletionNotifier(article.WebProject).NotifyAboutToDelete(paraCol!, true);
                                        new RecyclerItemDeletionNotifier(article.WebProject).NotifyAboutToDelete(article, false);
                                        break;

                                    case ArticleDeletionEffect.Container:
                                        // article and container will be deleted
                                        new RecyclerItemDeletionNotifier(article.WebProject).NotifyAboutToDelete(container!, true);
                                        new RecyclerItemDeletionNotifier(article.WebProject).NotifyAboutToDelete(article, false);
                                        break;

                                    default:
                                        // An unknown effect throws for this article, but articles
                                        // handled in earlier iterations are already deleted.
                                        throw new ArgumentOutOfRangeException("What", futureResult.What, string.Empty);
                                }
                                article.Delete();
                                // This runs after every case, once the article is gone, so the
                                // column is judged without it.
                                ParagraphColumnDeletionController.CheckDeleteEmptyColumn(paraCol!);
                            }

                            // WasDeleted is returned only after every article in the batch went
                            // through the loop.
                            return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasDeleted };
                        }
                        else
                        {
                            return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasCanceled };
                        }
                    }

                case DialogResult.Retry:
                    // Retry means the user asked to go to the element; PageID and ArticleID come
                    // from the dialog.
                    return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WantGoto, PageID = form.PageID, ArticleID = form.ArticleID };

                default:
                    return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasCanceled };
            }
        }
        return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasCanceled };
    }
}

/// <summary>
/// Options for the delete dialog, passed to DeleteUsedElementForm.Initialize; AdditionalCount is
/// also passed to SetCount.
/// </summary>
public sealed class ArticleDeleteInformation
{
    public int AdditionalCount { get; set; }
    public bool AllowGoto { get; set; }
    public string? AlternateConfirmMessageSingle { get; set; }
    public string? AlternateConfirmMessageMultiple { get; set; }
    public string? AlternateDeleteButtonCaptionSingle { get; set; }
    public string? AlternateDeleteButtonCaptionMultiple { get; set; }
}

/// <summary>
/// PageID and ArticleID are set only when DeleteResult is WantGoto; otherwise they stay 0.
/// </summary>
internal sealed class ArticleDeleteResultInformation
{
    public ArticleDeleteResult DeleteResult { get; set; }
    public int PageID { get; set; }
    public int ArticleID { get; set; }
}
