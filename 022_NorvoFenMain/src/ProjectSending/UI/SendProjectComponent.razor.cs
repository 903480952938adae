/*
 * Shows a modal dialog that collects a sender address, remarks, an optional receiver and an asset
 * flag, then runs ProjectSendingController.Send on a worker thread while showing its progress. The
 * dialog moves from Editing to Sending, and then to FinishedSuccess or FinishedError; a cancelled
 * send closes the modal with an empty result instead. Progress and cancel-button callbacks from
 * the worker are marshalled back through InvokeAsync. In UI test mode, values from the command
 * line or environment variables can fill the form, optionally send it, and append each step to a
 * state file. The didOkOrCancel flag lets closing or disposal without an explicit result still
 * cancel the modal.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using ZetaShortPaths;

namespace NorvoFen.Main.ProjectSending.UI
{
	public sealed partial class SendProjectComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// SendAsync only starts from Editing, and the Sending state is what makes closing turn
		/// into a cancel request.
		/// </summary>
		private enum SendProjectComponentState
		{
			Editing,
			Sending,
			FinishedSuccess,
			FinishedError
		}

		private const string CancellingProgressText = "Wird abgebrochen…";

		private EditContext? editContext;
		private bool initialized;

		/// <summary>
		/// Set just before this component closes or cancels the modal. OnPopupClosed and
		/// DisposeAsync read it to decide whether they must still issue a cancel result, and the
		/// auto-send loop stops when it becomes true.
		/// </summary>
		private bool didOkOrCancel;
		/// <summary>
		/// The send routine toggles this through EnableCancelButton, but it stays false once a
		/// cancel has been requested.
		/// </summary>
		private bool canCancelSending;
		private bool cancelSendingRequested;
		private bool sendToSupport = true;
		private bool includeAssets = true;
		private string emailAddress = string.Empty;
		private string additionalRemarks = string.Empty;
		private string receiverEmail = string.Empty;
		private string progressText = "Bereite Senden vor…";
		private string? validationText;
		private string? errorMessage;
		private string? errorDetails;
		private string? uiTestSendProjectStateFilePath;
		/// <summary>
		/// Holds the source of the running send only; SendAsync clears it in finally, and only if
		/// it still refers to that run's source.
		/// </summary>
		private CancellationTokenSource? sendingCancellationTokenSource;
		private SendProjectComponentState currentState = SendProjectComponentState.Editing;

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		[Parameter]
		public WebProjectUpgradePerformResult UpgradePerformResult { get; set; } = new WebProjectUpgradePerformResult();

		[Parameter]
		public Exception? Exception { get; set; }

		[Parameter]
		public bool AllowReceiverChange { get; set; }

		[Parameter]
		public bool IsFromManualAction { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = null!;

		private const string formId = "SendProjectComponentForm";
		/// <summary>
		/// The EditContext needs a non-null model, but the form values live in this class's fields,
		/// not in this object.
		/// </summary>
		private readonly object model = new();

		private bool canSend
		{
			get
			{
				bool isValid = (emailAddress.Trim()).IsValidEMailAddress();
				if(sendToSupport == false)
				{
					isValid &= (receiverEmail.Trim()).IsValidEMailAddress();
				}
				isValid &= !String.IsNullOrWhiteSpace(additionalRemarks);

				return isValid;
			}
		}

		/// <summary>
		/// Outside Sending the dialog may always close; while sending, only if cancel is offered or
		/// has already been requested.
		/// </summary>
		private bool CanCloseViaChrome => currentState != SendProjectComponentState.Sending || canCancelSending || cancelSendingRequested;

        private string successText
        {
			get
			{
				return Resources.SendProjectForm_Success;

            }
        }

        /// <summary>
        /// Null means no explicit receiver; the trimmed text is used only when changing it is
        /// allowed and support is not selected.
        /// </summary>
        private string? receiverEMail
		{
			get
			{
				if (AllowReceiverChange == false || sendToSupport == true)
				{
					return null;
				}

				return receiverEmail.Trim();
			}
		}

		/// <summary>
		/// Null becomes empty so the Trim calls in canSend never see null, and any stale validation
		/// message is cleared on each edit.
		/// </summary>
		private string EmailAddress
		{
			get => emailAddress;
			set
			{
				emailAddress = value ?? string.Empty;
				clearValidationText();
			}
		}

		private string AdditionalRemarks
		{
			get => additionalRemarks;
			set
			{
				additionalRemarks = value ?? string.Empty;
				clearValidationText();
			}
		}

		private string ReceiverEmail
		{
			get => receiverEmail;
			set
			{
				receiverEmail = value ?? string.Empty;
				clearValidationText();
			}
		}

		/// <summary>
		/// Parameters can be set more than once; the initialized guard makes the restore and
		/// UI-test autofill run only the first time, so later updates don't overwrite user input.
		/// </summary>
		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			if (initialized)
			{
				return;
			}

			initialized = true;

			editContext = new EditContext(model);

			// Restores the sender address that SendAsync saves under the same key; a missing or
			// non-string value gives an empty string.
			emailAddress = PersistanceHelper.RestoreValue("ReportIssueForm.emailAddressTextBox.Text") as string ?? string.Empty;
			applyUiTestAutoFillAndAutoSendIfRequested();
		}

		private async Task SendAsync()
		{
			// Blocks a second send, for example an auto-send racing a click, or a click while a
			// result is shown.
			if (currentState != SendProjectComponentState.Editing)
			{
				return;
			}

			if (!canSend)
			{
				validationText = "Bitte geben Sie eine gültige E-Mail-Adresse und Anmerkungen ein.";
				return;
			}

			// Kept in a local so CheckCancel and the catch filter refer to this run's source even
			// if the field changes.
			CancellationTokenSource cancellationTokenSource = new();
			sendingCancellationTokenSource = cancellationTokenSource;

			try
			{
				validationText = null;
				errorMessage = null;
				errorDetails = null;
				cancelSendingRequested = false;
				canCancelSending = true;
				currentState = SendProjectComponentState.Sending;
				progressText = "Bereite Senden vor…";
				appendUiTestState("send-started");

				// Saved before sending, so the address is remembered even if the send fails.
				PersistanceHelper.SaveValue("ReportIssueForm.emailAddressTextBox.Text", emailAddress.Trim());

				var info = new ProjectSendInformation
				{
					SenderEMail = emailAddress.Trim(),
					ReceiverEMail = receiverEMail,
					AdditionalRemarks = additionalRemarks.Trim(),
					IsFromManualAction = IsFromManualAction,
					Exception = Exception,
					UpgradePerformResult = UpgradePerformResult,
					IncludeAssets = includeAssets,
					GuiNotifyLog = new ProjectSendingGuiNotifyInteractions
					{
						GuiNotifyLog = text => InvokeAsync(() =>
						{
							// These callbacks are invoked from the worker thread, so the field
							// update and re-render run through InvokeAsync.
							progressText = text;
							StateHasChanged();
						}),
						EnableCancelButton = enable => InvokeAsync(() =>
						{
							// A re-enable from the sender cannot bring back the cancel button
							// after the user has asked to cancel.
							canCancelSending = enable && !cancelSendingRequested;
							StateHasChanged();
						}),
						CheckCancel = () => cancellationTokenSource.IsCancellationRequested
					},
				};

				// The token is not passed on; cancellation reaches the controller only through
				// CheckCancel.
				await Task.Run(() => ProjectSendingController.Send(Context.MainForm, info));

				appendUiTestState("send-success");
				currentState = SendProjectComponentState.FinishedSuccess;
			}
			catch (Exception ex) when (cancellationTokenSource.IsCancellationRequested || ex is OperationCanceledException)
			{
				// Any exception raised after a cancel request counts as cancellation, and the
				// modal closes with a result whose Success is left at its default.
				appendUiTestState("send-cancelled");
				didOkOrCancel = true;
				await BlazoredModal.SafeCancelAsync(new SendProjectComponentResult());
			}
			catch (Exception ex)
			{
				// Prefers the message of the exception returned by CheckUnwindAutomatially and
				// falls back to the outer message; the full ToString is kept as details.
				appendUiTestState($"send-error; message='{ExceptionHelper.CheckUnwindAutomatially(ex)?.Message ?? ex.Message}'");
				errorMessage = ExceptionHelper.CheckUnwindAutomatially(ex)?.Message ?? ex.Message;
				errorDetails = ex.ToString();
				currentState = SendProjectComponentState.FinishedError;
			}
			finally
			{
				// Leaves the field alone if it no longer refers to this run's source.
				if (ReferenceEquals(sendingCancellationTokenSource, cancellationTokenSource))
				{
					sendingCancellationTokenSource = null;
				}

				canCancelSending = false;
				cancelSendingRequested = false;
				cancellationTokenSource.Dispose();
			}
		}

		/// <summary>
		/// Flags and progress text are updated and rendered before CancelAsync, so the dialog shows
		/// the cancelling state right away; the send then ends through CheckCancel and SendAsync's
		/// cancellation catch.
		/// </summary>
		private async Task RequestCancelSendingAsync()
		{
			if (currentState != SendProjectComponentState.Sending || sendingCancellationTokenSource == null)
			{
				return;
			}

			cancelSendingRequested = true;
			canCancelSending = false;
			progressText = CancellingProgressText;
			appendUiTestState("cancel-requested");
			await InvokeAsync(StateHasChanged);
			await sendingCancellationTokenSource.CancelAsync();
		}

		private async Task CloseSuccessAsync()
		{
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(new SendProjectComponentResult
			{
				Success = true,
			}));
		}

		/// <summary>
		/// Entered values are kept; only the messages from the last attempt are cleared.
		/// </summary>
		private void ReturnToEditing()
		{
			currentState = SendProjectComponentState.Editing;
			validationText = null;
			errorMessage = null;
			errorDetails = null;
		}

		/// <summary>
		/// While sending, this only requests a cancel; the modal is closed later by SendAsync when
		/// the cancelled send unwinds.
		/// </summary>
		private async Task HidePopupCancel()
		{
			if (currentState == SendProjectComponentState.Sending)
			{
				await RequestCancelSendingAsync();
				return;
			}

			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync(new SendProjectComponentResult());
		}

		/// <summary>
		/// A close not made through an API call is refused during Sending. The handler returns
		/// synchronously, so any cancel request is started fire-and-forget and dispatched back
		/// through InvokeAsync.
		/// </summary>
		private Task OnPopupClosing(PopupClosingEventArgs e)
		{
			if (e.CloseReason != PopupCloseReason.ApiCall && currentState == SendProjectComponentState.Sending)
			{
				e.Cancel = true;

				if (canCancelSending && !cancelSendingRequested)
				{
					BlazorFireAndForgetTaskRunner.Run("SendProjectComponent.RequestCancelSendingAsync", async _ =>
					{
						await InvokeAsync(RequestCancelSendingAsync);
					});
				}
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Covers closes that did not go through CloseSuccessAsync or HidePopupCancel, so the
		/// caller still receives a cancel result.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (didOkOrCancel == false)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// Disposal without an explicit result is handled the same way as an unexpected close.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (didOkOrCancel == false)
			{
				await HidePopupCancel();
			}
		}

		private void SetSendToSupport(bool value)
		{
			sendToSupport = value;
			clearValidationText();
		}

		private void clearValidationText()
		{
			validationText = null;
		}

		/// <summary>
		/// Each test setting is taken from the first non-blank of three command-line spellings,
		/// then from an environment variable. Without a true autofill switch nothing happens, not
		/// even reading the state-file path, so no state lines are written.
		/// </summary>
		private void applyUiTestAutoFillAndAutoSendIfRequested()
		{
			if (ProducerCommandLineInfo.Current.WantUiTestMode == false)
			{
				return;
			}

			string? autoFillValue = getUiTestValue("uitest-sendproject-autofill", "uitestsendprojectautofill", "ui-test-sendproject-autofill")
				?? Environment.GetEnvironmentVariable("ZP_UI_TEST_SENDPROJECT_AUTOFILL");

			if (isTrueSwitchValue(autoFillValue) == false)
			{
				return;
			}

			string? testSenderEmail = getUiTestValue("uitest-sendproject-sender-email", "uitestsendprojectsenderemail", "ui-test-sendproject-sender-email")
				?? Environment.GetEnvironmentVariable("ZP_UI_TEST_SENDPROJECT_SENDER_EMAIL");

			string? testRemarks = getUiTestValue("uitest-sendproject-remarks", "uitestsendprojectremarks", "ui-test-sendproject-remarks")
				?? Environment.GetEnvironmentVariable("ZP_UI_TEST_SENDPROJECT_REMARKS");

			string? autoSendValue = getUiTestValue("uitest-sendproject-autosend", "uitestsendprojectautosend", "ui-test-sendproject-autosend")
				?? Environment.GetEnvironmentVariable("ZP_UI_TEST_SENDPROJECT_AUTOSEND");

			uiTestSendProjectStateFilePath = getUiTestValue("uitest-sendproject-state-file", "uitestsendprojectstatefile", "ui-test-sendproject-state-file")
				?? Environment.GetEnvironmentVariable("ZP_UI_TEST_SENDPROJECT_STATE_FILE");

			appendUiTestState($"autofill-started; autoSendRaw='{autoSendValue ?? string.Empty}'");

			if (String.IsNullOrWhiteSpace(testSenderEmail) == false)
			{
				emailAddress = testSenderEmail.Trim();
			}

			if (String.IsNullOrWhiteSpace(testRemarks) == false)
			{
				additionalRemarks = testRemarks.Trim();
			}
			else if (String.IsNullOrWhiteSpace(additionalRemarks))
			{
				// Without test remarks, an empty remarks field gets a timestamped default so
				// canSend's remarks check passes.
				additionalRemarks = $"UI-Smoke-Test {DateTime.Now:yyyy-MM-dd HH:mm:ss}";
			}

			appendUiTestState($"autofill-applied; email='{emailAddress}'; remarksLength={(additionalRemarks ?? String.Empty).Length}; buttonEnabled={canSend}");

			if (isTrueSwitchValue(autoSendValue) == false)
			{
				return;
			}

			appendUiTestState("autosend-requested");
			// Not awaited, so initialization continues while the loop waits for the form to become
			// sendable.
			tryAutoSendInUiTestModeAsync();
		}

		/// <summary>
		/// Blank values count as absent. Example: ("a", "b") with "a" set to spaces and "b" set to
		/// "x" returns "x".
		/// </summary>
		private static string? getUiTestValue(params string[] keys)
		{
			foreach (string key in keys)
			{
				string? value = ProducerCommandLineInfo.Current.GetValue(key, null);

				if (String.IsNullOrWhiteSpace(value) == false)
				{
					return value;
				}
			}

			return null;
		}

		/// <summary>
		/// Matches true, 1, yes or on through EqualsNoCase; anything else, including null or blank,
		/// is false.
		/// </summary>
		private static bool isTrueSwitchValue(string? value)
		{
			if (String.IsNullOrWhiteSpace(value))
			{
				return false;
			}

			return value.EqualsNoCase("true")
				|| value.EqualsNoCase("1")
				|| value.EqualsNoCase("yes")
				|| value.EqualsNoCase("on");
		}

		/// <summary>
		/// Polls every 250 ms for up to 90 seconds while the dialog is open and sends once the form
		/// is valid and in Editing. If the dialog closes or the deadline passes first, the timeout
		/// line is written in both cases.
		/// </summary>
		private async Task tryAutoSendInUiTestModeAsync()
		{
			DateTime startTime = DateTime.UtcNow;
			DateTime deadline = startTime.AddSeconds(90);

			while (didOkOrCancel == false && DateTime.UtcNow < deadline)
			{
				if (canSend && currentState == SendProjectComponentState.Editing)
				{
					appendUiTestState("autosend-click");
					await SendAsync();
					return;
				}

				await Task.Delay(250);
			}

			appendUiTestState($"autosend-timeout; email='{emailAddress}'; remarksLength={(additionalRemarks ?? String.Empty).Length}; buttonEnabled={canSend}");
		}

		/// <summary>
		/// Example: a path of "\"C:\\t\\s.txt\"" is trimmed of whitespace and quotes to C:\t\s.txt,
		/// and its folder is created before appending.
		/// </summary>
		private void appendUiTestState(string message)
		{
			if (String.IsNullOrWhiteSpace(uiTestSendProjectStateFilePath))
			{
				return;
			}

			try
			{
				string cleanedPath = uiTestSendProjectStateFilePath.Trim().Trim('"', '\'');

				if (String.IsNullOrWhiteSpace(cleanedPath))
				{
					return;
				}

				string? parentDirectory = Path.GetDirectoryName(cleanedPath);

				if (String.IsNullOrWhiteSpace(parentDirectory) == false)
				{
					Directory.CreateDirectory(parentDirectory);
				}

				// Each line gets a local timestamp with milliseconds, so events within the same
				// second stay ordered in the file.
				File.AppendAllText(cleanedPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}");
			}
			catch
			{
				//Test-Diagnose darf nie die eigentliche Anwendung stoeren.
			}
		}
	}
}
