/*
 * Shows a warning dialog saying that a set of stock images needs the business version, and starts
 * an online license command when the user confirms. The two public extension methods differ only
 * in the message text. Both pass it to doNotifyLicenseLimitExceeded, which fires the SweetAlert
 * inside ModalRefCountGuard.GuardCallAsync. After the dialog closes, that method picks the command
 * from the current license version type.
 */
using System.Threading.Tasks;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Modals;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

#nullable enable

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.LicenseLimitExceededCc0
{
    // ReSharper disable once InconsistentNaming
    public static class LicenseLimitExceededComponentHelper
    {
        public static async Task NotifyLicenseLimitExceededCc0(this SweetAlertService swal, string? swalTarget = null)
        {
            // The image count shown in the message is read from the persisted value
            // "__freeStockImagesCount", with 10000 given both as the restore default and to
            // ToInt32.
            var count = PersistanceHelper.RestoreValue("__freeStockImagesCount", 10000).ToInt32(10000);

            await doNotifyLicenseLimitExceeded(swal, $"Diese {count} lizenzfreien Bilder können Sie ab der Business-Version nutzen", swalTarget);
        }

        public static async Task NotifyLicenseLimitExceededUnsplash(this SweetAlertService swal, string? swalTarget = null)
        {
            await doNotifyLicenseLimitExceeded(swal, "Diese Unsplash-Bilder können Sie ab der Business-Version nutzen", swalTarget);
        }

        private static async Task doNotifyLicenseLimitExceeded(SweetAlertService swal, string message, string? swalTarget = null)
        {
            var result = await ModalRefCountGuard.GuardCallAsync<SweetAlertResult>(async () =>
            {
                var result = await swal.FireAsync(new SweetAlertOptions
                {
                    Title = message,

                    Icon = SweetAlertIcon.Warning,
                    
                    ConfirmButtonText = "Meine Lizenz jetzt upgraden",
                    CancelButtonText = "Jetzt nicht",
                    
                    ShowConfirmButton = true,
                    ShowCancelButton = true,
                    FocusConfirm = true,

                    Target = swalTarget
                });

                return result;
            });

            // Pressing cancel or dismissing the dialog ends the call without running any command.
            if (result.IsConfirmed)
            {
                // If CurrentVersion is null, isFreeware is false and the "UpgradeLicense" command
                // runs.
                var isFreeware = LicenseManager.Instance.CurrentVersion?.VersionType == VersionTypes.Freeware;
                var command = isFreeware ? "buyfromfreewareversion" : "UpgradeLicense";

                MainHost.Instance.ExecuteOnlineCommand(command);
            }
        }
    }
}
