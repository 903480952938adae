/*
 * Opens the project sending dialog as a Blazored modal and turns its outcome into a
 * SendProjectComponentResult, or null when the dialog is not confirmed. There are three entry
 * points: callers with only a WebProject, callers with an upgrade result and an optional
 * exception, and WinForms code without a modal service. All of them reach the same private
 * ShowSendProjectComponent. The WinForms path reaches the Blazor side by sending an action through
 * the main form's communication channel, and that action receives the modal service to use.
 */
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.UI.NotifyBars.CustomNotifications;
using NorvoFen.Main.Frames.WebProjectSending;
using NorvoFen.Main.FirstStartIntroduction;

namespace NorvoFen.Main.ProjectSending.UI;

public sealed class SendProjectComponentResult
{
    /// <summary>
    /// The default is false, so a result created without setting Success reports failure.
    /// </summary>
    public bool Success { get; init; } = false;
}

public static class SendProjectComponentHelper
{
	public static async Task<SendProjectComponentResult> ShowSendProjectComponentIntelli(
		this IModalService modal,
		WebProject webProject,
		bool allowReceiverChange,
		bool isFromManualAction)
	{
		// A plain project is treated as an upgrade result whose base path and original source path
		// are both the project's base folder, with no exception passed.
		SendProjectComponentResult result = await ShowSendProjectComponentIntelli(
			modal,
			null,
			createUpgradeResult(webProject.BaseFolderPath.FullName),
			allowReceiverChange,
			isFromManualAction);
		return result;
    }

    public static async Task<SendProjectComponentResult> ShowSendProjectComponentIntelli(
        this IModalService modal,
        Exception? exception,
        WebProjectUpgradePerformResult upgradePerformResult,
        bool allowReceiverChange,
		bool isFromManualAction)
    {
		// The connectivity check runs before any dialog is shown.
		ProjectSendingActionController.CheckInternetConnected();

		ModalResult modalResult = await ShowSendProjectComponent(modal, exception, upgradePerformResult, allowReceiverChange, isFromManualAction);
        // Cancelling or dismissing the modal yields null rather than a result object, so callers
        // must check for null before reading Success.
        if (!modalResult.Confirmed)
        {
            return null;
        }

        SendProjectComponentResult result = modalResult.GetData<SendProjectComponentResult>();
        return result;
    }

    public static async Task<SendProjectComponentResult> ShowSendProjectComponentFromWinFormsIntelli(
        Exception? exception,
        WebProjectUpgradePerformResult upgradePerformResult,
        bool allowReceiverChange,
        bool isFromManualAction,
        string description = "Projekt senden.")
    {
        // Without an application context or main form there is nothing to host the modal, so the
        // method returns null without showing anything.
        MainShellForm mainForm = AppHost.MainHost.Instance.ApplicationContext?.MainForm;

        if (mainForm == null)
        {
            return null;
        }

        SendProjectComponentResult result = null;

        // The action assigns the captured result variable. That variable is read after
        // InvokeAsync's task completes and stays null if the action has not set it by then.
        await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms
            .InvokeAsync(new AsyncActionMessageFromWinFormsModel
            {
                Description = description,
                Action = async main => result = await ShowSendProjectComponentIntelli(main.Modal, exception, upgradePerformResult, allowReceiverChange, isFromManualAction)
            });

        return result;
    }


    private static async Task<ModalResult> ShowSendProjectComponent(IModalService modal,
        Exception? exception,
        WebProjectUpgradePerformResult upgradePerformResult,
        bool allowReceiverChange,
		bool isFromManualAction)
    {
        ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
			var options = new ModalOptions()
			{
				UseCustomLayout = true
			};

			ModalParameters modalParameters = new();
			// These keys must match the parameter names of SendProjectComponent, because
			// Blazored.Modal sets component parameters by name.
			modalParameters.Add("Exception", exception);
            modalParameters.Add("UpgradePerformResult", upgradePerformResult);
            modalParameters.Add("AllowReceiverChange", allowReceiverChange);
            modalParameters.Add("IsFromManualAction", isFromManualAction);
            IModalReference modalReference = modal.Show<SendProjectComponent>(string.Empty, modalParameters, options);
            // This waits until the modal is closed, then hands the result back through the guard
            // to the caller.
            ModalResult result = await modalReference.Result;
            return result;
        });
        return result;
    }

    private static WebProjectUpgradePerformResult createUpgradeResult(string projectPath)
    {
        return new WebProjectUpgradePerformResult
        {
            ProjectBasePath = projectPath,
            OriginalSourceProjectBasePath = projectPath
        };
    }
}
