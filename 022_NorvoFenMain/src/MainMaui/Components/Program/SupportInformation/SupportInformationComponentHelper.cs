using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Program.SupportInformation;


public static class SupportInformationComponentHelper
{
	/// <summary>
	/// Opens the support information popup with a custom layout and no title or parameters. The
	/// awaited `ModalResult` is OK after a copy and cancelled otherwise.
	/// </summary>
	public static async Task<ModalResult> ShowSupportInformationComponent(this IModalService modal)
	{
		return await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true,
			};
			var parameters = new ModalParameters();
			var modalReference = modal.Show<SupportInformationComponent>(string.Empty, parameters, options);

			var modalResult = await modalReference.Result;
			return modalResult;

		});
	}
}
