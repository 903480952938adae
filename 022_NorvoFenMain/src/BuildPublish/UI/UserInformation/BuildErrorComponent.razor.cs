/*
 * Shows a build error as a modal and offers actions on it: details, the build log, reporting,
 * opening or editing the source file, quitting and closing. Each instance increments the helper's
 * shared open counter on initialization and decrements it on dispose, so other code can tell
 * whether any error modal is showing. The details text is built once from the exception and then
 * cached. The log view reads the global log controller's model directly.
 */
using System.Windows.Forms;
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.BuildPublish.UserInformation;
using NorvoFen.Main.ErrorHandling.UI.TextView;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;
using ZetaShortPaths;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;
using Resources = NorvoFen.Main.Properties.Resources;

namespace NorvoFen.Main.BuildPublish.UI.UserInformation;

public sealed partial class BuildErrorComponent : RalvenorComponentBase, IDisposable
{
	[Parameter]
	public BuildErrorMessageInfo ErrorMessageInfo { get; set; } = new();

	[Parameter]
	public Action? ShowLogWindow { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance? BlazoredModal { get; set; }

	[Inject]
	private Blazored.Modal.Services.IModalService Modal { get; set; } = default!;

	private DxContextMenu? actionsMenu;
	private string? fullErrorMessage;
	private bool didClose;

	/// <summary>
	/// Null or whitespace messages fall back to a fixed German text, so the view never shows an
	/// empty message.
	/// </summary>
	private string printableMessage
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(ErrorMessageInfo.GetPrintableMessage()))
			{
				return ErrorMessageInfo.GetPrintableMessage();
			}

			return "Unbekannter Fehler.";
		}
	}

	private string? sourceFilePath
	{
		get
		{
			return ErrorMessageInfo.GetSourceFilePath();
		}
	}

	private bool hasSourceFile
		=> sourceFilePath.SafeFileExists();

	/// <summary>
	/// Both a callback and a log with text are required, although the text is read from the
	/// controller, not from the callback.
	/// </summary>
	private bool CanShowProtocolWindow
		=> ShowLogWindow != null && BuildPublishLogWindowController.Current.Model.HasText;

	protected override void OnInitialized()
	{
		base.OnInitialized();
		// This is paired with NotifyClosed in Dispose, so the counter stays balanced for each
		// instance.
		BuildErrorComponentHelper.NotifyOpened();
	}

	private async Task ShowActionsMenuAsync(MouseEventArgs args)
	{
		if (actionsMenu != null)
		{
			await actionsMenu.ShowAsync(args);
		}
	}

	private async Task ShowProtocolWindowAsync()
	{
		// With no log text, the call returns without opening anything.
		if (!CanShowProtocolWindow)
		{
			return;
		}

		await TextViewComponentHelper.ShowTextViewComponent(
			Modal,
			BuildPublishLogWindowController.Current.Model.Text,
			"Protokoll",
			windowFormSize: FormSizeType.Middle,
			monoFont: false);
	}

	private async Task ShowDetailsAsync()
	{
		await TextViewComponentHelper.ShowTextViewComponent(
			Modal,
			getFullErrorMessage(),
			Resources.SR_ErrorMessage,
			windowFormSize: FormSizeType.Middle,
			monoFont: true);
	}

	private async Task ReportErrorAsync()
	{
		LogFileManager.SendLogFilesToElteVan(ErrorMessageInfo.Exception);
		// This only gives the method an awaitable shape; sending the log files is not awaited.
		await Task.CompletedTask;
	}

	private void OpenSourceFileFolder()
	{
		if (sourceFilePath != null)
		{
			MainHost.Instance.OpenExplorerAndSelectFile(sourceFilePath);
		}
	}

	private void EditSourceFile()
	{
		if (sourceFilePath != null)
		{
			// UseShellExecute opens the file with the application associated with its type instead
			// of starting it as a program.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sourceFilePath) { UseShellExecute = true });
		}
	}

	private static void QuitApplication()
	{
		ImmediateQuitter.DoQuit(MainHost.Instance.ApplicationContext?.MainForm);
	}

	private async Task CloseAsync()
	{
		// The flag is set before closing, so a following popup-closed event does not close the
		// modal again.
		didClose = true;
		await BlazoredModal!.CloseAsync(Blazored.Modal.Services.ModalResult.Ok());
	}

	private async Task OnPopupClosed()
	{
		if (!didClose)
		{
			await CloseAsync();
		}
	}

	private string getFullErrorMessage()
	{
		// The message is computed on the first call and reused afterwards. It traces the
		// interpreter exception when one is found, otherwise the exception itself.
		return fullErrorMessage ??= Zeta.VoyagerLibrary.Core.Logging.Logger.MakeTraceMessage(
			ErrorMessageInfo.Exception?.GetInterpreterException()!
			?? ErrorMessageInfo.Exception!);
	}

	public void Dispose()
	{
		// The counter is decremented even when the modal was never closed through CloseAsync.
		BuildErrorComponentHelper.NotifyClosed();
	}
}
