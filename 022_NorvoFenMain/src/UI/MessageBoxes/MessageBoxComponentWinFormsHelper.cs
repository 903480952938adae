/*
 * Lets WinForms code show a message box through the Blazor main window and wait for the answer.
 * The request goes as an action over the main shell form's communication callback. That action
 * shows the box with MainIndex's modal and SweetAlert services and stores the result in a captured
 * variable. Null means there is no main form or no handler, or that no result was assigned by the
 * time the callback completed.
 */
using System.Windows.Forms;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;

namespace NorvoFen.Main.UI.MessageBoxes;

public static class MessageBoxComponentWinFormsHelper
{
	public static DialogResult? TryShowMessageBoxFromWinFormsIntelliBlocking(MessageBoxComponentInformation information,
		string description = "MessageBox anzeigen.") =>
		NorvoFenAsyncHelper.WaitAsyncTaskNaive(
			showMessageBoxFromWinFormsIntelliNullable(information, description)
				.ConfigureAwait(false).GetAwaiter(), description, true, 300);

	private static async Task<DialogResult?> showMessageBoxFromWinFormsIntelliNullable(
		MessageBoxComponentInformation information,
		string description)
	{
		NorvoFen.Main.Shell.MainWindow.MainShellForm? mainShellForm =
			MainHost.Instance.ApplicationContext?.MainForm;

		// Early-out if there is no main host or no UI to drive the modal dialog.
		if (mainShellForm?.Context.Communication.OnAsyncActionMessageFromWinForms
			.HasDelegate != true)
		{
			return null;
		}

		MessageBoxComponentResult? result = null;

		await mainShellForm.Context.Communication.OnAsyncActionMessageFromWinForms
			.InvokeAsync(new AsyncActionMessageFromWinFormsModel
			{
				Description = description,
				Action = async (MainIndex main) =>
				{
					result = await main.Modal.ShowMessageBox(main.Swal, information);
				}
			});

		return result?.Result;
	}
}
