/*
 * Deletes a page after an optional confirmation dialog and a warning about symlinks that target
 * it, and turns the outcome into a PageDeleteResultInformation. Confirmed deletions run on a
 * thread-pool task while a loading panel is shown. The task optionally notifies the recycler,
 * deletes the page, and awaits onFinishedCallback before the panel is hidden. A Retry in the
 * dialog returns a request to go to the element the form shows, and Cancel or a declined warning
 * returns WasCanceled.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Project.Deletion;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

namespace NorvoFen.Main.MainMaui.ContentOperations.Page.Delete;

/// <summary>
/// Controller to delete pages and cleanup references
/// </summary>
internal sealed class PageDeleteController
{
    private readonly MainFormContext _context;
    public PageDeleteController(MainFormContext owner)
    {
        this._context = owner;
    }
    /// <summary>
    /// Deletes the specified page and all referenced child pages including contents.
    /// </summary>
    /// <param name="page">The web page.</param>
    /// <param name="onFinishedCallback">Called after the page was deleted.</param>
    /// <param name="info">The information.</param>
    /// <returns>Short summary about the action done with this page.</returns>
    /// <exception cref="System.Exception">Die zu löschende Seite wurde nicht gefunden. Möglicherweise wurde sie bereits gelöscht.</exception>
    public async Task<PageDeleteResultInformation> DeletePage(WebPage page, Func<PageDeleteResultInformation, Task> onFinishedCallback, PageDeleteInformation info = null)
    {
        // A null page is logged and reported as an already-deleted page by throwing a plain
        // Exception.
        if (page == null)
        {
            CommonInterfaces.LogAndTraceHelper.LogWarn("Zu löschende Seite ist NULL.");
            throw new System.Exception("Die zu löschende Seite wurde nicht gefunden. Möglicherweise wurde sie bereits gelöscht.");
        }
        // A missing info uses its defaults, which ask for confirmation and write a recycler item.
        info ??= new PageDeleteInformation();
        using var form = new DeleteUsedElementForm();
        // The delete access check stays active until the method returns, including the background
        // deletion.
        using var accessControlCheck = MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Delete, page);
        bool hasChildren = page.HasChildren();
        form.SetElement(page, hasChildren ? "Möchten Sie die Seite und alle untergeordneten Seiten wirklich löschen?" : "Möchten Sie die Seite wirklich löschen?");
        // OK means delete, Retry means jump to the element shown in the form, and Cancel aborts.
        // Any other result is rejected below. Without a wanted confirmation the form is not shown.
        var r = info.WantConfirm ? form.ShowDialog(this._context.MainForm) : DialogResult.OK;
        switch (r)
        {
            case DialogResult.OK:

                // Prüfen, ob es Symlinks gibt, die das Ziel sind; in diesem Fall warnen
                var warnResult = SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget(this._context.MainForm, 1, () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(page));
                if (warnResult != SymlinkDeleteWarnResult.WasCancelled)
                {
                    bool everEnteredWorker = false;
                    PageDeleteResultInformation result = null;
                    // The panel is shown before the task starts and hidden in the task's finally
                    // block. It is hidden even when the delete or the callback throws, and that
                    // exception then surfaces from the await.
                    await LoadingPanelShowHideGuard.Show("Lösche Seite…");
                    await Task.Run(async () =>
                    {
                        try
                        {
                            if (info.WantRecycler)
                            {
                                // The recycler is notified before page.Delete runs, while the page
                                // still exists.
                                var notifier = new RecyclerItemDeletionNotifier(page.WebProject);
                                notifier.NotifyAboutToDelete(page, true);
                            }

                            // Cancelable is cleared on the value returned by Clone, not on
                            // StoreInformation.All itself, so the delete runs without a
                            // cancellation hook.
                            StoreInformation storeInformation = StoreInformation.All.Clone();
                            storeInformation.Cancelable = null;
                            page.Delete(storeInformation);

                            result = new PageDeleteResultInformation()
                            {
                                DeleteResult = PageDeleteResult.WasDeleted,
                                PageID = 0
                            };
                            // The callback is awaited inside the try block, so it runs before the
                            // loading panel is hidden.
                            await onFinishedCallback(result);
                        }
                        finally
                        {
                            await LoadingPanelShowHideGuard.Hide();
                        }
                    });
                    // A run that leaves no result is logged and reported to the caller as
                    // WasCanceled.
                    if (result == null)
                    {
                        CommonInterfaces.LogAndTraceHelper.LogWarn($"Result beim Seite-Löschen ist unerwartet NULL. 'everEnteredWorker' = {everEnteredWorker}, ursprüngliche Seite: '{page.ID}'.");
                        result = new PageDeleteResultInformation()
                        {
                            DeleteResult = PageDeleteResult.WasCanceled,
                            PageID = 0
                        };
                    }
                    return result;
                }
                else
                {
                    return new PageDeleteResultInformation()
                    {
                        DeleteResult = PageDeleteResult.WasCanceled,
                        PageID = 0
                    };
                }
            // Retry returns the page and article IDs chosen in the form, so the caller can jump
            // there instead of deleting.
            case DialogResult.Retry:
                return new PageDeleteResultInformation()
                {
                    DeleteResult = PageDeleteResult.WantGoto,
                    PageID = form.PageID,
                    ArticleID = form.ArticleID
                };
            case DialogResult.Cancel:
                return new PageDeleteResultInformation()
                {
                    DeleteResult = PageDeleteResult.WasCanceled,
                    PageID = 0
                };
            // Dialog results other than OK, Retry and Cancel throw.
            default:
                throw new ArgumentOutOfRangeException(null, r, "Unexpected dialog result.");
        }
    }
}
