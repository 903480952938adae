/*
 * Deletes a set of image assets after confirmation by the user, and reports how many were skipped
 * as protected and how many were actually deleted. The call first drops assets flagged as not
 * deletable. A progress worker then runs a permission check on each remaining asset. Next a dialog
 * lists the assets with their referers. On OK a second progress worker notifies the recycler and
 * deletes each asset. On Retry the owner's form is closed and the main tree jumps to a referring
 * article.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeGui.CommonDialogs;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Project.Deletion;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.Assets.Images
{
	public static class ImageAssetDeleteController
    {
        /// <summary>
        /// Canceled is also the outcome when no asset passes the permission step or the dialog is
        /// closed with any result other than OK or Retry.
        /// </summary>
        public enum DeleteResult
        {
            Success,
            Canceled,
            Goto
        }

        /// <summary>
        /// protectedCount counts the assets skipped because they are flagged not deletable.
        /// deletedCount counts the Delete calls that were made. For example, 7 assets of which 2
        /// are protected give protectedCount 2 and, after OK, deletedCount 5.
        /// </summary>
        public static DeleteResult Delete(Control owner, WebImageAssetCollection imageAssetsToDelete, DeleteIgnoreInformation ignoreInformation, out int protectedCount, out int deletedCount)
        {
            // Stays Canceled unless the OK or Retry branch below replaces it.
            DeleteResult result = DeleteResult.Canceled;
            protectedCount = 0;
            deletedCount = 0;

            int countBefore = imageAssetsToDelete.Count;

            // From here on, imageAssetsToDelete holds only deletable assets, so the worker loops
            // below see the filtered list.
            imageAssetsToDelete = new WebImageAssetCollection(imageAssetsToDelete.Where(i => !i.IsNotDeletable).ToList());
            protectedCount = countBefore - imageAssetsToDelete.Count;

            // When every asset is protected, nothing is shown and the call counts as a success
            // with zero deletions.
            if (imageAssetsToDelete.Count <= 0)
            {
                deletedCount = 0;
                return DeleteResult.Success;
            }

            WebImageAssetCollection convertedImageAssets = null;
            // Out parameters cannot be captured by lambdas in C#, so the workers update local
            // copies that are copied back after each block.
            int protectedCountHelper = protectedCount;
            // The progress GUI runs asynchronously only for 5 or more assets. The code reads the
            // worker's results right after this block, so it relies on the worker having finished
            // by then.
            using (new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters()
            {
                OwnerForm = owner,
                CallAsynchronWithGui = imageAssetsToDelete.Count >= 5,
                ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                CancellationMode = BackgroundWorkerLongProgressCancellationMode.ProgressDisabled,
                Worker = (a, e) => {
                    MainHost.Instance.ApplyCulture();
                    bool hasAllowedObjects = false;
                    // Flags are checked again here, and any asset now marked not deletable adds to
                    // the protected count.
                    foreach (WebImageAsset imageAsset in imageAssetsToDelete)
                    {
                        if (imageAsset.IsNotDeletable)
                        {
                            protectedCountHelper++;
                        } else
                        {
                            hasAllowedObjects = true;
                        }
                    }
                    if (hasAllowedObjects)
                    {
                        convertedImageAssets = new WebImageAssetCollection();
                        // we call Check so that an exception is thrown if we do not have permissions to delete them
                        foreach (WebImageAsset imageAsset in imageAssetsToDelete)
                        {
                            // A failed check ends the call with an exception before the dialog is
                            // shown.
                            using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Delete, imageAsset))
                            {
                                convertedImageAssets.Add(imageAsset);
                            }
                        }
                    }

                    return Task.CompletedTask;
                }
            }))
            {
            }

            protectedCount = protectedCountHelper;

            int deletedCountHelper = deletedCount;
            // If convertedImageAssets is null or empty, the result stays Canceled and deletedCount
            // stays 0.
            if (convertedImageAssets != null && convertedImageAssets.Count > 0)
            {
                using (DeleteUsedElementForm deleteForm = new DeleteUsedElementForm())
                {
                    // Referers listed in ignoreInformation are passed to the dialog before the
                    // elements, which the dialog uses to show where the assets are still used.
                    deleteForm.SetIgnoreReferers(ignoreInformation);

                    deleteForm.SetElement(convertedImageAssets);
                    DialogResult dialogResult = deleteForm.ShowDialog(owner);
                    switch (dialogResult)
                    {
                        case DialogResult.OK:
                            using (new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters()
                            {
                                OwnerForm = owner,
                                CallAsynchronWithGui = imageAssetsToDelete.Count >= 5,
                                ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                                CancellationMode = BackgroundWorkerLongProgressCancellationMode.ProgressDisabled,
                                Worker = (a, e) =>
                                {
                                    MainHost.Instance.ApplyCulture();
                                    foreach (WebImageAsset imageAsset in imageAssetsToDelete)
                                    {
                                        // The recycler is notified before each asset is deleted.
                                        // deletedCountHelper is incremented only after Delete
                                        // returns.
                                        new RecyclerItemDeletionNotifier(imageAsset.WebProject).NotifyAboutToDelete(imageAsset, true);
                                        imageAsset.Delete();
                                        deletedCountHelper++;
                                    }

                                    return Task.CompletedTask;
                                }
                            }))
                            {
                                // ignore
                            }
                            result = DeleteResult.Success;
                            break;
                        case DialogResult.Retry:
                            {
                                // Retry means the user chose to go to a referring article. The
                                // owner's form is closed with Cancel first, and then the tree
                                // navigates to the page and article the dialog recorded.
                                Form form = owner.FindForm();
                                if (form != null)
                                {
                                    form.DialogResult = DialogResult.Cancel;
                                    form.Close();
                                }
                                MainTreeGotoController.Goto(new NorvoFen.Main.PageContent.UI.ColumnView.GotoSelectInfo() { PageID = deleteForm.PageID, ID = deleteForm.ArticleID, Type = NorvoFen.Main.PageContent.ColumnView.Implementation.AreaNodeType.Article });
                                result = DeleteResult.Goto;
                            }
                            break;
                    }
                }
            }

            // This copies back the count from the worker, which stays 0 unless the OK branch ran.
            deletedCount = deletedCountHelper;

            return result;
        }



    }
}
