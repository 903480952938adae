/*
 * Extension on IModalService that opens the backup dialog with a custom layout and an empty title,
 * because the popup draws its own frame and header. The call runs inside
 * ModalRefCountGuard.GuardCallAsync, and the modal's awaited result is returned: Ok with the
 * result object, or cancelled.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Backup.Configure
{
    public static class BackupConfigurationComponentHelper
    {
        #region ShowConfigurationComponent Call ----------------------------------------------

        public static async Task<ModalResult> ShowBackupConfigurationComponent(this IModalService modal)
        {
            var result = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                var options = new ModalOptions { UseCustomLayout = true };
                var parameters = new ModalParameters();

                // The parameters are empty because the component builds its own model.
                var componentRef = modal.Show<BackupConfigurationComponent>(string.Empty, parameters, options);
                var result = await componentRef.Result;

                return result;
            });

            return result;
        }

        #endregion
    }
}
