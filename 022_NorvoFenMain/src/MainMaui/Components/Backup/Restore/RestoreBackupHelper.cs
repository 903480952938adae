/*
 * Builds the project-upgrade callback used during restore, bound to a Windows Forms form. The
 * callback first asks whether the restored project needs upgrading; only if it does, it runs the
 * full upgrade check on the form's UI thread and reports whether a rebuild is required, otherwise
 * it returns false.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore
{
    internal static class RestoreBackupHelper
    {
        public static RuntimeBusinessLogic.BackupAndRestore.Restore.UpgradeProject
            GetUpgradeProjectDelegate(System.Windows.Forms.Form form)
        {
            return async fileOrFolderPath =>
            {
                // Each call creates new layout and widget download controllers and passes a no-op
                // async callback.
                NorvoFen.Main.ProjectUpgrading.MustUgradeResult mur =
                    await NorvoFen.Main.ProjectUpgrading.HighLevelUpgradeController.MustUpgrade(
                        form,
                        fileOrFolderPath,
                        false,
                        async () => { await Task.CompletedTask; },
                        new Updating.Layout.LayoutDownloadController(),
                        new Updating.Widget.WidgetDownloadController());

                if (mur.MustUpgrade)
                {
                    bool rr = false;
                    // rr is written inside the UI-thread callback and read after the awaited call,
                    // so the result crosses threads through this captured local.
                    await Zeta.VoyagerLibrary.Core.WinForms.Common.FormHelper.InvokeOnUiThread(form,
                        async () =>
                        {
                            Tuple<NorvoFen.Main.ProjectUpgrading.HighLevelUpgradeResult,
                                ZetaShortPaths.ZspFileOrDirectoryInfo> t2 = await NorvoFen.Main.ProjectUpgrading
                                .HighLevelUpgradeController.CheckUpgradeProjectAndDependencies(
                                    form,
                                    fileOrFolderPath,
                                    false,
                                    true,
                                    async () => { await Task.CompletedTask; },
                                    new Updating.Layout.LayoutDownloadController(),
                                    new Updating.Widget.WidgetDownloadController(),
                                    mur,
                                    true,
                                    false,
                                    null);

                            (NorvoFen.Main.ProjectUpgrading.HighLevelUpgradeResult a,
                                fileOrFolderPath) = t2;
                            // A missing upgrade result counts as no rebuild, e.g. a null result
                            // gives false even though an upgrade was required.
                            rr = (a != null && a.MustRebuild);
                        });
                    return rr;
                }

                return false;
            };
        }
    }
}
