/*
 * Extension methods that show update-related dialogs in the Blazor UI, each run inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ManualUpdating.Logic;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeTaskBarBuddy;

namespace NorvoFen.Main.Program.AutomaticBackgroundUpdating
{
	internal static class AutomatingBackgroundUpdatingComponentHelper
	{
		/// <summary>
		/// Stores a freeware license before showing anything, then shows an error alert whose only
		/// button is Beenden. Once that alert closes, it marks the exit as forced, calls
		/// TbbProcessHelper.EnsureStopped and ends the process, so the method never returns to its
		/// caller.
		/// </summary>
		public static async Task NotifyAboutLicenseDeactivated(this SweetAlertService swal)
		{
			LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
			await ModalRefCountGuard.GuardCallAsync(async delegate
			{
				SweetAlertResult sweetAlertResult = await swal.FireAsync(new SweetAlertOptions
				{
					Title = "Ihre Lizenz wurde deaktiviert",
					Html = "<div>\r\n\tIhre Lizenz wurde vorübergehend gesperrt und auf eine Home-Lizenz herabgestuft.\r\n</div>\r\n<div>\r\n\tBei Fragen kontaktieren Sie uns bitte unter Angabe der Lizenznummer\r\n\t<a target=\"_blank\" href=\"mailto:info@vendor.example\">per E-Mail</a>.\r\n</div>",
					Icon = SweetAlertIcon.Error,
					ShowCancelButton = true,
					FocusCancel = true,
					CancelButtonText = "Beenden",
					ShowCloseButton = false,
					ShowConfirmButton = false,
					ShowDenyButton = false
				});
				return sweetAlertResult;
			});
			MainHost.Instance.ForcedApplicationExit = true;
			TbbProcessHelper.EnsureStopped();
			System.Environment.Exit(-1242);
		}

		public static async Task<ModalResult> ShowAutomaticUpdatingResultComponent(this IModalService modal, UpdatePresentCheckResult result)
		{
			return await ModalRefCountGuard.GuardCallAsync(async delegate
			{
				ModalOptions options = new ModalOptions
				{
					UseCustomLayout = true
				};
				ModalParameters parameters = new ModalParameters();
				// The key must match the component's parameter name, because Blazored.Modal passes
				// values by name; the result travels inside a wrapper object.
				parameters.Add("ProgramUpdateCheckResult", new AutomaticBackgroundUpdatingComponent.UpdatePresentCheckResultWrapper
				{
					Result = result
				});
				// With an empty title and UseCustomLayout, the component controls all of the
				// layout; the awaited Result completes when the modal closes.
				IModalReference modalReference = modal.Show<AutomaticBackgroundUpdatingComponent>(string.Empty, parameters, options);
				ModalResult modalResult = await modalReference.Result;
				return modalResult;
			});
		}
	}
}
