/*
 * Opens PermissionEditComponent as a custom-layout modal, passing the information object under the
 * "Information" parameter key, and returns the ModalResult it closes with, all inside
 * ModalRefCountGuard.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Permissions.Editing;

public static class PermissionEditComponentHelper
{
    public static async Task<ModalResult> ShowPermissionEditComponent(this IModalService modal, 
        PermissionEditComponentInformation information)
    {
        // Both showing the modal and awaiting its result run inside the guarded call, so the guard
        // spans the modal until it closes.
        var result = await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () => {
                var options = new ModalOptions { UseCustomLayout = true };
                var parameters = new ModalParameters
                {
                    { "Information", information }
                };

                var compo = modal.Show<PermissionEditComponent>(string.Empty, parameters, options);
                var result = await compo.Result;
                return result;
            });
        return result;
    }
}
