/*
 * Opens InternalListsAndQueuesComponent as a custom-layout modal with no parameters, inside
 * ModalRefCountGuard.GuardCallAsync. The public method returns the modal's data when the user
 * confirms and null otherwise, so callers should treat null as a cancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Project.UI.InternalLists;

public static class InternalListsAndQueuesComponentHelper
{
    public static async Task<InternalListsAndQueuesComponentResult> ShowInternalListsAndQueuesModalIntelli(
        this IModalService modal)
    {
        var r = await modal.ShowInternalListsAndQueuesModal();
        return r.Confirmed ? r.GetData<InternalListsAndQueuesComponentResult>() : null;
    }

    private static Task<ModalResult> ShowInternalListsAndQueuesModal(this IModalService modal)
    {
        return ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true
            };

            var parameters = new ModalParameters
            {
            };

            var dlg = modal.Show<InternalListsAndQueuesComponent>(string.Empty, parameters, options);
            return await dlg.Result;
        });
    }
}
