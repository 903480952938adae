/*
 * Opens AttributeOverwritesComponent as a custom-layout modal with no parameters, inside
 * ModalRefCountGuard.GuardCallAsync, and waits for it to close. The ModalResult that the guard
 * passes back is returned; the component hands its AttributeOverwritesComponentResult to the
 * cancel when it closes.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Attributes.AttributeOverwrites
{
	public static class AttributeOverwritesComponentHelper
	{
		public static async Task<ModalResult?> ShowAttributeOverwritesComponent(
			this IModalService modal)
		{
			var result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var options = new ModalOptions { UseCustomLayout = true };

				var parameters = new ModalParameters
				{
				};

				var modalReference = modal.Show<AttributeOverwritesComponent>(string.Empty, parameters, options);

				var modalResult = await modalReference.Result;

				return modalResult;
			});

			return result;
		}
	}
}
