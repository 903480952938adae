/*
 * Extension on IModalService that opens ProjectFolderEditComponent as a modal for one folder and
 * waits for it to close. The show-and-await runs inside ModalRefCountGuard.GuardCallAsync, and the
 * helper returns whatever ModalResult that yields.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;


namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing;

//#####################################################################################
public static class ProjectFolderEditComponentHelper
{
	//#####################################################################################
	public static async Task<ModalResult> ShowProjectFolderEditComponent(
		this IModalService modal,
		int projectFolderId,
		StartAtProjectFolderPage? startAtPage = null,
		string initialAttributeSearchText = null)
	{
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions modalOptions = new ModalOptions() {
				UseCustomLayout = true,
			};
			// Keys come from nameof, so renaming the component's parameters keeps these in step.
			// startAtPage and the search text may be passed as null.
			ModalParameters parameters = new ModalParameters()
			    .Add(nameof(ProjectFolderEditComponent.ProjectFolderId), projectFolderId)
			    .Add(nameof(ProjectFolderEditComponent.StartAtPage), startAtPage)
			    .Add(nameof(ProjectFolderEditComponent.InitialAttributeSearchText), initialAttributeSearchText);
			// Shown with an empty title and a custom layout, so the component draws its own frame.
			IModalReference modalReference = modal.Show<ProjectFolderEditComponent>(string.Empty, parameters, modalOptions);
			ModalResult result = await modalReference.Result;
			return result;
		});

		return result;
	}
}
