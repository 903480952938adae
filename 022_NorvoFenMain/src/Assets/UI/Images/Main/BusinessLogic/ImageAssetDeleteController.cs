/*
 * Deletes image assets and reports how many were protected and how many were deleted. Assets
 * marked not deletable are dropped and counted as protected. The rest pass a delete access check,
 * and then a dialog about their references decides what happens: a go-to request returns the
 * target IDs without deleting anything, while a confirmation deletes each asset after a recycler
 * notification. Progress runs through a runner supplied by the caller, or else through the global
 * loading panel.
 */
using System.Linq;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.UI.Deletion;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

namespace NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;

public static class ImageAssetDeleteController
{
    public enum DeleteResult
    {
        Success,
        Canceled,
        Goto
    }

    /// <summary>
    /// PageID and ArticleID stay 0 unless the reference dialog asked to go to a referencing
    /// element.
    /// </summary>
    public record DeleteResultInformation(
        DeleteResult Result,
        int ProtectedCount,
        int DeletedCount,
        bool WantGoto = false,
        int PageID = 0,
        int ArticleID = 0);

    public static async Task<DeleteResultInformation> Delete(
        RalvenorComponentBase owner,
        MainFormContext Context,
        WebImageAssetCollection imageAssetsToDelete,
        int[]? ignoredRefererArticleIDs = null,
        int[]? ignoredRefererShopArticleIDs = null,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync = null)
    {
        // Stays Canceled unless the reference dialog returns a confirming result and the deletion
        // step completes.
        DeleteResult deleteResult = DeleteResult.Canceled;
        int protectedCount = 0;
        int deletedCount = 0;
        
        int preCount = imageAssetsToDelete.Count;
        // Example: five assets with two marked not deletable leave three, so protectedCount
        // becomes 2.
        imageAssetsToDelete = new WebImageAssetCollection(imageAssetsToDelete.Where(i => !i.IsNotDeletable).ToList());
        protectedCount = preCount - imageAssetsToDelete.Count;

        // When every asset is protected, Success is returned with zero deletions and no dialog is
        // shown.
        if (imageAssetsToDelete.Count == 0)
        {
            deletedCount = 0;
            return new DeleteResultInformation(DeleteResult.Success, protectedCount, deletedCount);
        }

        WebImageAssetCollection? convertedImageAssets = null;

        // The callbacks update helper locals, which are copied back into the counters after each
        // awaited run.
        int protectedCountHelper = protectedCount;

        await RunWithLoadingPanelAsync("Verarbeite…", () =>
        {
            // Untersuche, ob es nicht-löschbare Dateien gibt...
            bool foundDeletable = false;
            foreach (var item in imageAssetsToDelete)
            {
                if(item.IsNotDeletable)
                {
                    protectedCountHelper++;
                    continue;
                }

                foundDeletable = true;
            }

            if (foundDeletable)
            {
                convertedImageAssets = new WebImageAssetCollection();
                foreach (var item in imageAssetsToDelete)
                {
                    // Each asset goes through the access-control check for the delete operation
                    // before it is added to the list passed to the dialog.
                    using(MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Delete, item))
                    {
                        convertedImageAssets.Add(item);
                    }
                }
            }

            return Task.CompletedTask;
        }, runWithLocalProgressAsync);
        
        protectedCount = protectedCountHelper;

        // Abfrage über löschbare Referenzen
        int deletedCountHelper = deletedCount;

        if (convertedImageAssets != null && convertedImageAssets.Count > 0)
        {
            var deletionResult = await DeleteUsedElementComponentHelper.ShowDeleteUsedElementComponentIntelli(owner.Modal, owner.Swal, imagesToDelete: convertedImageAssets, ignoredRefererArticleIDs: ignoredRefererArticleIDs, ignoredRefererShopArticleIDs: ignoredRefererShopArticleIDs, runWithLocalProgressAsync: runWithLocalProgressAsync);

            if (deletionResult is { WantGoto: true })
            {
                return new DeleteResultInformation(DeleteResult.Canceled, protectedCount, deletedCount, deletionResult.WantGoto, deletionResult.PageID, deletionResult.ArticleID);
            }
            else
            if (deletionResult != null)
            {
                // A null dialog result deletes nothing and leaves the result Canceled; otherwise
                // all assets are deleted in one progress run.
                await RunWithLoadingPanelAsync("Verarbeite…", () =>
                {
                    foreach (var item in imageAssetsToDelete)
                    {
                        // A notifier bound to the asset's own project is told about the deletion
                        // before Delete is called.
                        RecyclerItemDeletionNotifier deletionNotifier = new(item.WebProject);
                        deletionNotifier.NotifyAboutToDelete(item, true);
                        item.Delete();
                        deletedCountHelper++;
                    }

                    return Task.CompletedTask;
                }, runWithLocalProgressAsync);

                deleteResult = DeleteResult.Success;
            }
        }
        
        deletedCount = deletedCountHelper;
        _ = deletedCount;
        
        return new DeleteResultInformation(deleteResult, protectedCount, deletedCount);
    }

    /// <summary>
    /// When the caller supplies a runner, the text and action are handed to it and the global
    /// loading panel is not used.
    /// </summary>
    private static async Task RunWithLoadingPanelAsync(
        string text,
        Func<Task> action,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync)
    {
        if (runWithLocalProgressAsync != null)
        {
            await runWithLocalProgressAsync(text, action);
            return;
        }

        await LoadingPanelShowHideGuard.Show(text);
        // Yielding once lets the shown panel render before an action that may complete
        // synchronously.
        await Task.Yield();

        try
        {
            await action();
        }
        finally
        {
            // Runs in finally, so the panel is hidden even when the action throws.
            await LoadingPanelShowHideGuard.Hide();
        }
    }
}
