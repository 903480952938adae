/*
 * Deletes a web page after an access check, an optional confirmation dialog and a warning when the
 * page holds symlink targets. The dialog can also ask to jump to a page or article instead, and
 * that choice is returned without deleting anything. The delete runs on a worker task behind a
 * loading panel, optionally telling the recycler first. The finish callback is awaited before the
 * panel hides. Outcomes not reaching the delete come back as WasCanceled with PageID 0.
 */
using System.Windows.Forms;
using CurrieTechnologies.Razor.SweetAlert2;
using Blazored.Modal.Services;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Project.UI.Deletion;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Tools;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

namespace NorvoFen.Main.ContentOperations.Page.Delete;

#nullable enable

internal sealed class PageDeleteController
{
    private readonly MainFormContext mainFormContext;
    private readonly IModalService modalService;
    private readonly IAsyncSweetAlertService sweetAlertService;

    public PageDeleteController(MainFormContext owner, IModalService modal, IAsyncSweetAlertService swal)
    {
        mainFormContext = owner;
        modalService = modal;
        sweetAlertService = swal;
    }

    public async Task<PageDeleteResultInformation> DeletePage(global::NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage page, Func<PageDeleteResultInformation, Task> onFinishedCallback, PageDeleteInformation? info = null)
    {
        // A null page is logged and turned into an exception rather than a result.
        if (page is null)
        {
            LogAndTraceHelper.LogWarn("Zu löschende Seite ist NULL.");
            throw new Exception("Die zu löschende Seite wurde nicht gefunden. Möglicherweise wurde sie bereits gelöscht.");
        }
        
        // Without options, the delete both confirms and goes through the recycler.
        info ??= new PageDeleteInformation();
        
        using var dispo = MainHost.Instance.Project.AccessControlCentral.Check(
            global::NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.AccessOperation.Delete, page);

        var pageHasChildren = page.HasChildren();
        // The prompt text depends on children because deleting the page also removes its subpages.
        // A caller that wants no confirmation gets no prompt.
        DeleteUsedElementComponentResult? result = !info.WantConfirm ? new DeleteUsedElementComponentResult() : await DeleteUsedElementComponentHelper.ShowDeleteUsedElementComponentIntelli(
            modalService,
            sweetAlertService,
            null,
            page,
            null,
            null,
            null,
            pageHasChildren ? "Möchten Sie die Seite und alle untergeordneten Seiten wirklich löschen?" : "Möchten Sie die Seite wirklich löschen?");

        // A null dialog result means the user dismissed the dialog.
        if (result is null)
        {
            return new PageDeleteResultInformation
            {
                DeleteResult = PageDeleteResult.WasCanceled,
                PageID = 0
            };
        }

        // The user chose to navigate to a usage. The returned page and article IDs let the caller
        // go there, and nothing is deleted.
        if (result.WantGoto)
        {
            return new PageDeleteResultInformation
            {
                DeleteResult = PageDeleteResult.WantGoto,
                PageID = result.PageID,
                ArticleID = result.ArticleID
            };
        }

        PageDeleteResultInformation? returnResult = null;

        // The warner is given a count of 1 and a deferred check for symlink targets inside the
        // page. Any answer other than Continue ends in the canceled result at the bottom.
        var checkForSymlinkTargetsWarnResult = await SymlinkDeleteTargetsWarner.CheckWarnDeleteTargetAsync(
            mainFormContext.MainForm,
            1,
            () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(page),
            showMessageBoxAsync);
        
        if (checkForSymlinkTargetsWarnResult == SymlinkDeleteWarnResult.Continue)
        {
            var everEnteredWorker = false;

            // Shown before the try, so the finally block hides it even when the delete or the
            // callback throws.
            await LoadingPanelShowHideGuard.Show($"Lösche Seite…");

            try
            {
                // everEnteredWorker records whether the task body started, for the warning logged
                // when no result comes back.
                returnResult = await Task.Run(() =>
                {
                    everEnteredWorker = true;
                    
                    // The recycler is notified before the delete, while the page still exists.
                    if (info.WantRecycler)
                    {
                        var notifier = new RecyclerItemDeletionNotifier(page.WebProject);
                        notifier.NotifyAboutToDelete(page, true);
                    }

                    // Cancelable is cleared on the object returned by Clone() rather than on
                    // StoreInformation.All itself.
                    var storeInformation = StoreInformation.All.Clone();
                    storeInformation.Cancelable = null;
                    page.Delete(storeInformation);

                    return new PageDeleteResultInformation
                    {
                        DeleteResult = PageDeleteResult.WasDeleted,
                        PageID = 0
                    };
                });

                // Awaited inside the try, so the loading panel stays up until the callback
                // finishes.
                await onFinishedCallback.Invoke(returnResult);
            }
            finally
            {
                await LoadingPanelShowHideGuard.Hide();
            }

            // A missing result is logged with the page ID and reported as canceled rather than
            // returned as null.
            if (returnResult is null)
            {
                LogAndTraceHelper.LogWarn($"Result beim Seite-Löschen ist unerwartet NULL. '{nameof(everEnteredWorker)}' = {everEnteredWorker}, ursprüngliche Seite: '{page.ID}'.");
                returnResult = new PageDeleteResultInformation
                {
                    DeleteResult = PageDeleteResult.WasCanceled,
                    PageID = 0
                };
            }

            return returnResult;
        }

        return new PageDeleteResultInformation
        {
            DeleteResult = PageDeleteResult.WasCanceled,
            PageID = 0
        };
    }

    /// <summary>
    /// Adapts the message box helper to the callback shape the symlink warner expects, returning
    /// only the dialog's Result.
    /// </summary>
    private async Task<DialogResult> showMessageBoxAsync(MessageBoxComponentInformation information)
    {
        var dialogResult = await MessageBoxComponentHelper.ShowMessageBox(modalService, sweetAlertService, information);
        return dialogResult.Result!;
    }
}
