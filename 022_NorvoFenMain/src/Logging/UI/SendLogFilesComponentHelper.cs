/*
 * Opens the send-log-files modal from Blazor code or from WinForms code. ShowSendLogFilesComponent
 * replaces blank texts with defaults and shows SendLogFilesComponent in a custom-layout modal
 * inside ModalRefCountGuard.GuardCallAsync, awaiting the modal's result. The WinForms entry point
 * cannot reach a modal service directly. It sends an action through the main shell form's
 * communication channel, and that action later calls the first method with the receiving
 * MainIndex's modal service. When no main form exists, it shows an error message box instead.
 */
using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Configuration;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Modal = Blazored.Modal.Services.IModalService;

namespace NorvoFen.Main.Logging.UI
{
	public static class SendLogFilesComponentHelper
	{
		public static async Task ShowSendLogFilesComponent(this Modal modal, Exception exception, string caption = null, string memoWatermark = null, string successText = null)
		{
			await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				// With a custom layout the component draws its own frame, which is why the title
				// passed to Show is empty.
				ModalOptions options = new ModalOptions()
				{
					UseCustomLayout = true,
				};

				ModalParameters parameters = new ModalParameters();
				parameters.Add(nameof(SendLogFilesComponent.Exception), exception);
				// Null, empty or whitespace arguments are all replaced with the built-in default
				// texts.
				parameters.Add(nameof(SendLogFilesComponent.Caption), string.IsNullOrWhiteSpace(caption) ? "Informationen senden" : caption);
				parameters.Add(nameof(SendLogFilesComponent.MemoWatermark), string.IsNullOrWhiteSpace(memoWatermark) ? "Weitere Anmerkungen" : memoWatermark);
				parameters.Add(nameof(SendLogFilesComponent.SuccessText), string.IsNullOrWhiteSpace(successText) ? "Die Informationen wurden erfolgreich an den Nordwind-Support gesendet. Vielen Dank!" : successText);

				IModalReference messageBoxRef = modal.Show<SendLogFilesComponent>(string.Empty, parameters, options);
				// The result is returned to the guard only; this method's Task carries no value to
				// the caller.
				var result = await messageBoxRef.Result;
				return result;
			});
		}

		public static async Task ShowSendLogFilesComponentFromWinFormsIntelli(Exception exception, string caption = null, string memoWatermark = null, string successText = null, string description = "Informationen senden.")
		{
			// The null-conditional means a missing application context and a missing main form
			// both lead to the error message.
			MainShellForm activeMainShellForm = MainHost.Instance.ApplicationContext?.MainForm;
			if (activeMainShellForm == null)
			{
				MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), $"Das Senden konnte nicht geöffnet werden, weil das Hauptfenster nicht verfügbar ist.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Description travels with the message, and the action receives the MainIndex that
			// finally shows the modal.
			await activeMainShellForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
			{
				Description = description,
				Action = async (MainIndex main) =>
				{
					await ShowSendLogFilesComponent(main.Modal, exception, caption, memoWatermark, successText);
				},
			});
		}
	}
}
