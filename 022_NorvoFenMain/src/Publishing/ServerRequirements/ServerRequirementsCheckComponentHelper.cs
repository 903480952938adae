/*
 * Extension method that opens the check component as a custom-layout modal inside
 * ModalRefCountGuard.GuardCallAsync and returns the modal result, which the component completes
 * with Ok(true) from its close button or by cancelling.
 */
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Publishing.ServerRequirements
{
	public static class ServerRequirementsCheckComponentHelper
	{
		public static async Task<ModalResult> ShowServerRequirementsCheckComponent(this IModalService modal)
		{
			return await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var modalOptions = new ModalOptions
				{
					UseCustomLayout = true
				};

				var modalRef = modal.Show<ServerRequirementsCheckComponent>(string.Empty, modalOptions);
				var result = await modalRef.Result;

				return result;
			});
		}
	}
}
