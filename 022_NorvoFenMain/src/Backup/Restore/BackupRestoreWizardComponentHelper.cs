/*
 * Opens the backup-restore wizard as a modal with a custom layout and no parameters, and returns
 * the ModalResult the wizard closes with. The show-and-wait runs inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;
namespace NorvoFen.Main.Backup.Restore;

public static class BackupRestoreWizardComponentHelper
{
    public static async Task<ModalResult> ShowBackupRestoreWizardComponent(
        this IModalService modal)
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var modalOptions = new ModalOptions
            {
                UseCustomLayout = true,

            };

            var parameters = new ModalParameters();

            var modalReference = modal.Show<BackupRestoreWizardComponent>(string.Empty, parameters, modalOptions);
            // This await finishes only when the wizard closes, so the caller waits through the
            // whole wizard.
            var modalResult = await modalReference.Result;
            return modalResult;
        });

        return result;
    }
}
