/*
 * Logs an exception, then shows its message in a SweetAlert2 error dialog whose only button is a
 * focused cancel button, "Fortsetzen".
 */
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Helper;

public static class BlazoredSweetAlertExtensions
{
	public static async Task NotifyAboutException(this SweetAlertService swal, Exception ex)
	{
		LogAndTraceHelper.LogError(ex, null);

		// The dialog call runs inside ModalRefCountGuard.GuardCallAsync, and the method awaits it
		// until the dialog closes.
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var r = await swal.FireAsync(new SweetAlertOptions
			{
				Title = "Fehler",
				Text = ex.Message,
				Icon = SweetAlertIcon.Error,
				CancelButtonText = "Fortsetzen",
				ShowConfirmButton = false,
				ShowCancelButton = true,
				FocusCancel = true
			});
			return r;
		});
	}
}
