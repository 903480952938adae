/*
 * Adds an IModalService extension that opens the folder edit component as a custom-layout modal
 * for the given id. It passes the id as ProjectFolderId, runs the call inside
 * ModalRefCountGuard.GuardCallAsync and returns the modal's result.
 */
using NorvoFen.Main.MainMaui.Components.Modals;
using Blazored.Modal;
using Blazored.Modal.Services;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing;

public static class ProjectFolderEditComponentHelper
{
    public static async Task<ModalResult> ShowProjectFolderEditComponent(this IModalService modal, int projectFolderId)
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
			var options = new ModalOptions { UseCustomLayout = true };

            var par = new ModalParameters();
		    par.Add("ProjectFolderId", projectFolderId);

            var modalReference = modal.Show<ProjectFolderEditComponent>(string.Empty, par, options);
            var res = await modalReference.Result;
            return res;
        });
        return result;
    }
}
