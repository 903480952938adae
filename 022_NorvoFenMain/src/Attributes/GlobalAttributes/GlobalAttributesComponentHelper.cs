/*
 * An extension method opens GlobalAttributesComponent as a custom-layout modal and passes
 * initialSearchText as its InitialSearchText parameter, which is null when omitted. It runs inside
 * ModalRefCountGuard.GuardCallAsync, awaits the modal's Result and returns it unchanged.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Attributes.GlobalAttributes
{
	public static class GlobalAttributesComponentHelper
	{
		public static async Task<ModalResult?> ShowGlobalAttributesComponent(
			this IModalService modal,
			string? initialSearchText = null)
		{
			var result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var options = new ModalOptions { UseCustomLayout = true };

				var parameters = new ModalParameters
				{
					{ nameof(GlobalAttributesComponent.InitialSearchText), initialSearchText }
				};

				var modalReference = modal.Show<GlobalAttributesComponent>(string.Empty, parameters, options);

				var modalResult = await modalReference.Result;

				return modalResult;
			});

			return result;
		}
	}
}
