/*
 * Adds an extension on IModalService that opens SeoCheckComponent for a page id. It uses a custom
 * modal layout and runs inside ModalRefCountGuard.GuardCallAsync. It awaits the dialog's result
 * and returns it once the modal closes.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Pages.SeoCheck;

public static class SeoCheckComponentHelper
{
    public static async Task<ModalResult> ShowSeoCheck(this IModalService modal, int pageId)
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true
            };

            var parameters = new ModalParameters();
            // The key "PageId" must match the component's PageId parameter name, or the value will
            // not reach it.
            parameters.Add("PageId", pageId);

            // The title is empty because the component draws its own popup header through the
            // custom layout.
            var dlg = modal.Show<SeoCheckComponent>(string.Empty, parameters, options);
            var box = await dlg.Result;
            return box;
        });

        return result;
    }
}
