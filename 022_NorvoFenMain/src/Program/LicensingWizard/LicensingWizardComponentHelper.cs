/*
 * Adds an IModalService extension that opens the licensing wizard as a modal, passes it the
 * exit-control flag, an optional license key and the automatic flag, and returns the modal's
 * result. The whole show-and-wait sequence runs inside ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Program.LicensingWizard
{
	public static class LicensingWizardComponentHelper
	{
		public static async Task<ModalResult> ShowLicensingWizardComponent(this IModalService modal, bool exitControlAtParent, string? useLicenseKey = null, bool automatic = false)
		{
			return await ModalRefCountGuard.GuardCallAsync(
				async () =>
				{
					ModalOptions op = new ModalOptions
					{
						UseCustomLayout = true,
					};

					// Parameter names come from nameof, so they stay matched to the wizard's
					// parameter properties. useLicenseKey may be null.
					ModalParameters p = new ModalParameters()
						.Add(nameof(LicensingWizardComponent.ExitControlAtParent), exitControlAtParent)
						.Add(nameof(LicensingWizardComponent.UseLicenseKey), useLicenseKey)
						.Add(nameof(LicensingWizardComponent.Automatic), automatic);

					IModalReference r = modal.Show<LicensingWizardComponent>(string.Empty, p, op);
					// This completes only when the modal closes, so the caller waits for the whole
					// wizard run.
					ModalResult result = await r.Result;

					return result;
				});
		}
	}
}
