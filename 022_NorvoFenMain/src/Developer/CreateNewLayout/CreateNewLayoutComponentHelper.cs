/*
 * Opens the create-layout dialog as a modal for the given project inside
 * ModalRefCountGuard.GuardCallAsync and waits for it to close. When the modal was confirmed it
 * returns the component's result, and null otherwise.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Developer.CreateNewLayout
{
	public static class CreateNewLayoutComponentHelper
	{
		public static async Task<CreateNewLayoutComponentResult?> ShowCreateNewLayoutComponent(this IModalService modal, WebProject webProject)
		{
			var result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				// With a custom layout, the component's own popup provides the dialog frame.
				var options = new ModalOptions
				{
					UseCustomLayout = true
				};

				var parameters = new ModalParameters();
				parameters.Add(nameof(CreateNewLayoutComponent.WebProject), webProject);

				// The title is empty because the popup renders its own header.
				var modalReference = modal.Show<CreateNewLayoutComponent>(string.Empty, parameters, options);
				var modalResult = await modalReference.Result;
				return modalResult;
			});

			return result.Confirmed
				? result.GetData<CreateNewLayoutComponentResult>()
				: null;
		}
	}
}
