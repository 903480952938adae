/*
 * UI helpers for background updating, both wrapped in ModalRefCountGuard.GuardCallAsync. One
 * downgrades the license to freeware, shows a SweetAlert error dialog and then ends the process.
 * The other shows the update check result in a custom-layout modal and returns what the user chose
 * there.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using System.Threading.Tasks;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.RuntimeTaskBarBuddy;

namespace NorvoFen.Main.MainMaui.Components.Program.AutomaticBackgroundUpdating
{
    internal static class AutomatingBackgroundUpdatingComponentHelper
    {
        public static async Task NotifyAboutLicenseDeactivated(this SweetAlertService swal)
        {
            // The downgraded license is stored before the dialog appears, so it holds whatever
            // happens to the dialog.
            LicensingV17.LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
            await ModalRefCountGuard.GuardCallAsync(
            async () =>
            {
                // The dialog has only a cancel button labelled "Beenden", and its result is not
                // inspected; any way of closing it leads to exit.
                SweetAlertResult result =
                    await swal.FireAsync(new SweetAlertOptions()
                    {
                        Title = "Ihre Lizenz wurde deaktiviert",
                        Html = """
                        <div>
                        	Ihre Lizenz wurde vorübergehend gesperrt und auf eine Home-Lizenz herabgestuft.
                        </div>
                        <div>
                        	Bei Fragen kontaktieren Sie uns bitte unter Angabe der Lizenznummer
                        	<a target="_blank" href="mailto:info@vendor.example">per E-Mail</a>.
                        </div>
                        """,
                        Icon = SweetAlertIcon.Error,
                        ShowCancelButton = true,
                        FocusCancel = true,
                        CancelButtonText = "Beenden",
                        ShowCloseButton = false,
                        ShowConfirmButton = false,
                        ShowDenyButton = false,
                    });
                return result;
            });

            // The flag is set and the helper process stopped before Environment.Exit, which ends
            // the process, so this method never returns normally.
            NorvoFen.Main.AppHost.MainHost.Instance.ForcedApplicationExit = true;

            TbbProcessHelper.EnsureStopped();

            System.Environment.Exit(-1242);
        }

        public static async Task<ModalResult> ShowAutomaticUpdatingResultComponent(this IModalService modal, ServiceReferenceCheckUpdate.UpdatePresentCheckResult result)
        {
            var a = await ModalRefCountGuard.GuardCallAsync(
            async () =>
            {
                var options = new ModalOptions();
                options.UseCustomLayout = true;

                ModalParameters modalParams = new ModalParameters();
                // The key must match the component's parameter name; the check result goes in
                // wrapped.
                modalParams.Add("ProgramUpdateCheckResult", new AutomaticBackgroundUpdatingComponent.UpdatePresentCheckResultWrapper() { Result = result });

                // The title is empty because, with UseCustomLayout, the component draws its own
                // frame.
                IModalReference modalReference = modal.Show<AutomaticBackgroundUpdatingComponent>(string.Empty, modalParams, options);
                // Waits until the user closes the modal.
                ModalResult modalResult = await modalReference.Result;
                return modalResult;
            });
            return a;
        }
    }
}
