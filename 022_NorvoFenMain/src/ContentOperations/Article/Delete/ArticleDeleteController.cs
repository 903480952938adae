/*
 * Deletes a batch of articles after user confirmation. It reports whether they were deleted,
 * whether the action was canceled, or whether the user asked to go to an item instead. The modal
 * and alert services given to the constructor drive both the used-element confirmation dialog and
 * the symlink warning message box. Confirmation comes first, then the symlink warning. Only after
 * both pass does each article get an access-checked deletion that notifies the recycler, deletes
 * the article and cleans up its column.
 */
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Project.UI.Deletion;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

namespace NorvoFen.Main.ContentOperations.Article.Delete
{
    internal sealed class ArticleDeleteController
    {
        public ArticleDeleteController(
            IModalService modal,
            IAsyncSweetAlertService swal)
        {
            _modal = modal;
            _swal = swal;
        }

        /// <summary>
        /// Returns WasCanceled for an empty array, a dismissed dialog, or any symlink answer other
        /// than Continue. Returns WantGoto with the target IDs when the dialog asks for navigation.
        /// Returns WasDeleted once every non-null article has been processed.
        /// </summary>
        public async Task<ArticleDeleteResultInformation> DeleteArticles(
            WebArticle[] articles,
            ArticleDeleteInformation info = null)
        {
            if (articles.Length == 0)
            {
                return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasCanceled };
            }

            // Null entries are left out of the list shown to the user. The count comes from
            // info.AdditionalCount, or is 0 when info is null.
            DeleteUsedElementComponentResult deleteResult = await DeleteUsedElementComponentHelper.
                ShowDeleteUsedElementComponentIntelli(
                    _modal,
                    _swal,
                    info,
                    articlesToDelete: articles.Where(a => a != null).Select(a => a).ToList(),
                    count: info?.AdditionalCount ?? 0);
            if (deleteResult == null)
            {
                return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasCanceled };
            }

            if (deleteResult.WantGoto)
            {
                // When the dialog gives no node type, GotoType falls back to Article, matching the
                // class default.
                ArticleDeleteResultInformation result = new ArticleDeleteResultInformation
                {
                    DeleteResult = ArticleDeleteResult.WantGoto,
                    PageID = deleteResult.PageID,
                    ArticleID = deleteResult.ArticleID,
                    GotoType = deleteResult.Type.GetValueOrDefault(AreaNodeType.Article)
                };

                return result;
            }

            // The symlink target check is passed as a lambda rather than a computed value, so the
            // warner controls whether and when it runs. The message box callback routes through
            // the same modal services.
            SymlinkDeleteWarnResult decision = await SymlinkDeleteTargetsWarner.CheckWarnDeleteTargetAsync(
                MainHost.GetIntelligentActiveForm(),
                articles.Length,
                () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(articles),
                showMessageBoxAsync);
            // Any answer other than Continue cancels the whole batch before the first article is
            // removed.
            if (decision != SymlinkDeleteWarnResult.Continue)
            {
                return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasCanceled };
            }

            foreach (WebArticle article in articles.Where(a => a != null).Select(a => a))
            {
                // The access check scope stays open around this article's whole deletion,
                // including the recycler notification and the empty-column cleanup.
                using (article.WebProject.AccessControlCentral.Check(AccessOperation.Delete, article))
                {
                    // Parent references are taken before Delete, so the column can still be passed
                    // to CheckDeleteEmptyColumn after the article is gone.
                    var paragraphColumn = article.ParagraphColumn;
                    var paragraph = article.Paragraph;
                    var container = article.Container;

                    FutureArticleDeletionResult futureDeleteResult = ArticleDeletionController.CalcResultOnFutureDeletion(article);
                    // The predicted effect names what the deletion removes along with the article.
                    // For Paragraph, Column or Container, that parent is notified to the recycler
                    // first, then the article with false as its second argument. For None, only
                    // the article is notified.
                    switch (futureDeleteResult.What)
                    {
                        case ArticleDeletionEffect.None:
                            new RecyclerItemDeletionNotifier(article.WebProject).
                                NotifyAboutToDelete(article);
                            break;

                        case ArticleDeletionEffect.Paragraph:
                            new RecyclerItemDeletionNotifier(article.WebProject).
                                NotifyAboutToDelete(paragraph);
                            new RecyclerItemDeletionNotifier(article.WebProject).
                                NotifyAboutToDelete(article, false);
                            break;

                        case ArticleDeletionEffect.Column:
                            new RecyclerItemDeletionNotifier(article.WebProject).
                                NotifyAboutToDelete(paragraphColumn);
                            new RecyclerItemDeletionNotifier(article.WebProject).
                                NotifyAboutToDelete(article, false);
                            break;

                        case ArticleDeletionEffect.Container:
                            new RecyclerItemDeletionNotifier(article.WebProject).
                                NotifyAboutToDelete(container);
                            new RecyclerItemDeletionNotifier(article.WebProject).
                                NotifyAboutToDelete(article, false);
                            break;

                        default:
                            // An effect value not handled above throws before Delete is called, so
                            // that article stays in place.
                            throw new System.ArgumentOutOfRangeException(nameof(futureDeleteResult.What), futureDeleteResult.What, string.Empty);
                    }

                    article.Delete();

                    // Delete paragraph column
                    ParagraphColumnDeletionController.CheckDeleteEmptyColumn(paragraphColumn);
                }
            }

            return new ArticleDeleteResultInformation { DeleteResult = ArticleDeleteResult.WasDeleted };
        }

        /// <summary>
        /// Adapts the modal message box helper to the DialogResult callback that the symlink warner
        /// expects.
        /// </summary>
        private async Task<System.Windows.Forms.DialogResult> showMessageBoxAsync(
            MessageBoxComponentInformation information)
        {
            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(
                _modal,
                _swal,
                information);
            return result.Result;
        }

        /// <summary>
        /// Both services are held for the controller's lifetime and shared by every dialog it
        /// opens.
        /// </summary>
        private readonly IModalService _modal;
        private readonly IAsyncSweetAlertService _swal;
    }
}
