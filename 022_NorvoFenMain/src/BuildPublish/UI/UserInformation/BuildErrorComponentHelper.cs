/*
 * Counts the build-error modals that are open and opens new ones, either through a Blazor modal
 * service or from WinForms code. From WinForms, the request is passed as an action to the main
 * shell's communication channel, which runs it with the main component's modal service. When there
 * is no main shell yet, a plain error message box is shown instead.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using Microsoft.AspNetCore.Components;
using System.Threading;
using System.Windows.Forms;

namespace NorvoFen.Main.BuildPublish.UI.UserInformation;

public static class BuildErrorComponentHelper
{
	/// <summary>
	/// Interlocked updates keep increments and decrements from different threads from losing
	/// counts.
	/// </summary>
	private static int openCount;

	public static bool IsShown => openCount > 0;

	public static void NotifyOpened()
	{
		Interlocked.Increment(ref openCount);
	}

	public static void NotifyClosed()
	{
		Interlocked.Decrement(ref openCount);
	}

	public static async Task ShowBuildErrorComponent(this IModalService modal, BuildErrorMessageInfo errorMessageInfo, Action? showLogWindow)
	{
		await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			// With a custom layout, the component draws its own frame instead of the default modal
			// chrome.
			var options = new ModalOptions()
			{
				UseCustomLayout = true
			};

			// The nameof keys must match the component's parameter property names, or the values
			// are not bound.
			var parameters = new ModalParameters
			{
				{ nameof(BuildErrorComponent.ErrorMessageInfo), errorMessageInfo },
				{ nameof(BuildErrorComponent.ShowLogWindow), showLogWindow }
			};

			var modalRef = modal.Show<BuildErrorComponent>(string.Empty, parameters, options);
			// The call waits until the modal closes.
			return await modalRef.Result;
		});
	}

	public static async Task ShowBuildErrorComponentFromWinFormsIntelli(BuildErrorMessageInfo errorMessageInfo, Action? showLogWindow, string description = "Fehler anzeigen.")
	{
		MainShellForm? mainShell = MainHost.Instance.ApplicationContext?.MainForm;
		if (mainShell == null)
		{
			// This uses the same fallback text as the component when the message is null.
			MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), errorMessageInfo.GetPrintableMessage() ?? "Unbekannter Fehler.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

		await mainShell.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
		{
			Description = description,
			Action = async (main)
				=> await ShowBuildErrorComponent(main.Modal, errorMessageInfo, showLogWindow)
		});
	}
}
