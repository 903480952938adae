/*
 * Extension method that opens ReportImportComponent as a modal with a custom layout, runs inside
 * ModalRefCountGuard.GuardCallAsync, and returns the modal's result once the user closes it.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

namespace NorvoFen.Main.Websites.UI.Importing;

public static class ReportImportComponentHelper
{
    public static async Task<ModalResult> ShowReportImportComponent(this IModalService modal)
            => await NorvoFen.Main.UI.Modals.ModalRefCountGuard.GuardCallAsync(async () =>
            {
                var options = new ModalOptions
                {
                    UseCustomLayout = true
                };

                // The title is empty because, with a custom layout, the component draws its own
                // frame.
                var instance = modal.Show<ReportImportComponent>(string.Empty, options);
                var result = await instance.Result;

                return result;
            });
}
