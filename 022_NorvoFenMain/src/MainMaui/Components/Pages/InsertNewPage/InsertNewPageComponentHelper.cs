/*
 * An IModalService extension opens InsertNewPageComponent as a custom-layout modal, passing the
 * parent page and project folder IDs. The call is wrapped in ModalRefCountGuard, and the method
 * awaits the user's finish and returns the modal result, whose data holds the new page's ID on
 * success.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;

public static class InsertNewPageComponentHelper
{
    public static async Task<ModalResult> ShowNewPageDialog(this IModalService modal, int parentPageId, int projectFolderId)
    {
        return await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            var parameters = new ModalParameters();
            // These keys must match the component's [Parameter] property names, or the values are
            // not applied.
            parameters.Add("ParentPageId", parentPageId);
            parameters.Add("ProjectFolderId", projectFolderId);
            var reference = modal.Show<InsertNewPageComponent>(string.Empty, parameters, options);
            var result = await reference.Result;
            return result;
        });

    }

}
