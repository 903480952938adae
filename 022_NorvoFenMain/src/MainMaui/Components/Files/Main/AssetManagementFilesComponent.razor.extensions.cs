/*
 * Opens the file-management popup as a custom-layout modal with no parameters and awaits its
 * result inside ModalRefCountGuard.GuardCallAsync. UseCustomLayout lets the component draw its own
 * popup, and the modal title stays empty because the component renders its own header.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.Threading.Tasks;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Files.Main
{
	public static class AssetManagementFilesComponentHelper
	{
		public static async Task<ModalResult> ShowAssetManagementFilesComponent(this IModalService modal)
		{
			return await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				ModalOptions options = new ModalOptions()
				{
					UseCustomLayout = true,
				};

				ModalParameters parameters = new ModalParameters();

				IModalReference reference = modal.Show<AssetManagementFilesComponent>(string.Empty, parameters, options);

				ModalResult result = await reference.Result;

				return result;
			});
		}
	}
}
