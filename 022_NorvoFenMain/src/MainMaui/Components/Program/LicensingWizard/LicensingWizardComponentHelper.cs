/*
 * Extension that opens the licensing wizard as a Blazored modal with a custom layout and waits
 * until it closes.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard;

public static class LicensingWizardComponentHelper
{
	public static async Task<ModalResult> ShowLicensingWizardComponent(
		this IModalService modal,
		bool exitControlAtParent,
		string? useLicenseKey = null,
		bool automatic = false)
	{
		// The guard wraps both the show and the wait, so it stays active until the user closes the
		// wizard.
		ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions options = new()
			{
				UseCustomLayout = true,
			};
			ModalParameters parameters = new();
			// These keys must match the wizard component's parameter names, because the modal
			// assigns parameters by name.
			parameters.Add("ExitControlAtParent", exitControlAtParent);
			parameters.Add("UseLicenseKey", useLicenseKey);
			parameters.Add("Automatic", automatic);

			IModalReference reference = modal.Show<LicensingWizardComponent>(
				string.Empty,
				parameters,
				options);
			// Completes only when the modal is closed, which is why this helper's task lasts for
			// the whole wizard session.
			ModalResult result = await reference.Result;
			return result;
		});
		return modalResult;
	}
}
