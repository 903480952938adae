/*
 * Saves and restores the window size and position of an article edit form through the application
 * host's lifetime storage, using the WinForms persistence helper. Both extension methods do
 * nothing if the form is null, if the form turns off CanSaveRestoreWindowInformation, or if no
 * storage exists. In those cases a restore gives RestoreResult.Empty.
 */
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.Articles.Helper
{
    static class ArticleDialogWindowSizePersistanceController
    {
        #region properties and indexers
                                
        /// <summary>
        /// The host's storage is read again on every access, so a storage that is null at call time
        /// turns that one call into a no-op.
        /// </summary>
        private static IPersistentPairStorage storage => MainHost.Instance.ApplicationLifetimeStorage;

        #endregion

        #region methods and handlers

        public static void PersistWindowSize(this ArticleEditFormBase form)
        {
            if (form != null && form.CanSaveRestoreWindowInformation && storage != null)
            {
                WinFormsPersistanceHelper.SaveState(storage, form, null);
            }
        }

        public static RestoreResult RestoreWindowSize(this ArticleEditFormBase form)
        {
            if (form == null || form.CanSaveRestoreWindowInformation == false || storage == null)
            {
                return RestoreResult.Empty;
            }

            var succeeded = WinFormsPersistanceHelper.RestoreState(storage, form, null);
            return succeeded;
        }

        #endregion
    }
}
