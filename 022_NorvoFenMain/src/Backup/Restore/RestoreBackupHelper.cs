/*
 * Builds an UpgradeProject callback. Given a project path and a cancellation token, the callback
 * asks HighLevelUpgradeController whether the project must be upgraded. If so, it runs the upgrade
 * of the project and its dependencies on the form's UI thread. The callback returns true only when
 * an upgrade ran and its result asks for a rebuild. Cancellation is checked before and after each
 * step, and again inside the beforeAsk hooks.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.ProjectUpgrading;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
namespace NorvoFen.Main.Backup.Restore;

internal static class RestoreBackupHelper
{
    /// <summary>
    /// The form is passed to the upgrade controller and is also the target for running the upgrade
    /// step on the UI thread.
    /// </summary>
    public static UpgradeProject GetUpgradeProjectDelegate(Form form)
    {
        return async (fileOrFolderPath, cancellationToken) =>
        {
            cancellationToken.ThrowIfCancellationRequested();

            var mur = await HighLevelUpgradeController.MustUpgrade(
                form,
                fileOrFolderPath,
                false,
                beforeAsk: async () =>
                {
                    // Gives the controller a cancellation point right before it asks anything.
                    cancellationToken.ThrowIfCancellationRequested();
                    await Task.CompletedTask;
                },
                new LayoutDownloadController(),
                new WidgetDownloadController());

            cancellationToken.ThrowIfCancellationRequested();

            if (mur.MustUpgrade)
            {
                // Carries the rebuild flag out of the lambda that runs on the UI thread.
                var rr = false;
                await form.InvokeOnUiThread(InvokeMode.Synchronous, async () =>
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    (var upgradeResult, fileOrFolderPath) = await HighLevelUpgradeController.CheckUpgradeProjectAndDependencies(
                        form,
                        fileOrFolderPath,
                        false,
                        true,
                        beforeAsk: async () =>
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            await Task.CompletedTask;
                        },
                        new LayoutDownloadController(),
                        new WidgetDownloadController(),
                        mur,
                        true,
                        false);

                    // A null upgrade result counts as no rebuild.
                    rr = upgradeResult?.MustRebuild == true;

                    cancellationToken.ThrowIfCancellationRequested();
                });

                cancellationToken.ThrowIfCancellationRequested();

                return rr;
            }

            // When no upgrade is needed, no rebuild is requested.
            return false;
        };
    }
}
