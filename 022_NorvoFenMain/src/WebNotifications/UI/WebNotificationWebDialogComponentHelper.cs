/*
 * Shows the web notification modal and, when it closes with a license request, the license dialog
 * after it. From WinForms code, the request is posted to the main shell's web UI as an async
 * action that opens the modal through that page's modal service. A blocking variant waits for that
 * call on the current thread and maps a missing result to false.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Tools.Splash;

namespace NorvoFen.Main.WebNotifications.UI;

public static class WebNotificationWebDialogComponentHelper
{
    public static async Task ShowWebNotificationWebDialogComponent(
        this IModalService modal,
        WebNotifyFormInformation info)
    {
		SplashScreenController.HideSplashScreen();

		// The guard wraps the whole show-and-wait, including any license dialog that follows.
		await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var modalOptions = new Blazored.Modal.ModalOptions
			{
				UseCustomLayout = true
			};

			var modalParameters = new Blazored.Modal.ModalParameters()
				.Add("Info", info);

			// With a custom layout and an empty title, the component renders all of its own
			// chrome.
			var modalReference = modal.Show<WebNotificationWebDialogComponent>(
				string.Empty,
				modalParameters,
				modalOptions);

			var result = await modalReference.Result;

			// The modal data, read as a bool, decides whether the license dialog follows.
			var openLicenseDialog = result.GetData<bool>();

			if (openLicenseDialog)
			{
				await LicensingController.ShowLicenseDialog(modal, false);
			}

			return result;
		});
	}

	public static async Task<bool> ShowWebNotificationWebDialogComponentFromWinFormsIntelli(
		WebNotifyFormInformation info,
		string description = "WebNotification anzeigen.")
    {
		// Returns false without showing anything when the main form is missing or is not the shell
		// form.
		if (MainHost.Instance.ApplicationContext?.MainForm is not MainShellForm mainForm)
		{
			return false;
		}

		await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
			new AsyncActionMessageFromWinFormsModel()
			{
				Description = description,
				Action = async (NorvoFen.Main.Shell.UI.Main.MainIndex main) =>
				{
					await main.Modal.ShowWebNotificationWebDialogComponent(info);
                }
			});

		// True means the action was handed over and the invoke completed, not that the user
		// confirmed anything.
		return true;
	}

	public static bool ShowWebNotificationWebDialogComponentFromWinFormsIntelliBlocking(
		WebNotifyFormInformation info,
		string description = "WebNotification anzeigen.")
    {
		// Blocks the calling thread until the async show completes; a null from the wait becomes
		// false below.
		bool? result = NorvoFenAsyncHelper.WaitAsyncTaskNaive(
			showWebNotificationWebDialogComponentFromWinFormsIntelliNullable(info, description)
			.ConfigureAwait(false).GetAwaiter(),
			description,
			true,
			300);

		return result ?? false;
	}

	/// <summary>
	/// Widens the bool to bool? so the result fits the nullable wait helper.
	/// </summary>
	private static async Task<bool?> showWebNotificationWebDialogComponentFromWinFormsIntelliNullable(
		WebNotifyFormInformation info,
		string description)
	{
		var result = await ShowWebNotificationWebDialogComponentFromWinFormsIntelli(
			info,
			description);

		return result;
    }
}
