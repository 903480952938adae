/*
 * Drives a modal wizard that restores a project backup into a new project folder, moving through
 * welcome, destination, processing and finished or cancelled states held in the model. Each state
 * change goes through changeStateMachineTo, which refreshes the button flags via updateUi and, on
 * entering Processing, runs the restore controller with a token from _wantCancel. Cancelling from
 * the cancel button, a user-started popup close or disposal cancels that token, waits on
 * _waitUntilCancelledHandle until the restore has stopped, switches to UserCancelled and closes
 * the modal. The modal closes with Ok only after a successful restore; every other path returns
 * Cancel, both carrying Model.Result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.Backup.Restore.Content;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.UtilityPages.ClearCaches;
using NorvoFen.RuntimeBase.Files;
using ZetaShortPaths;

namespace NorvoFen.Main.Backup.Restore
{
	public sealed partial class BackupRestoreWizardComponent : RalvenorComponentBase, IAsyncDisposable
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = null!;
		/// <summary>
		/// Holds the current state, the selected backup, the proposed folder name, error details
		/// and the Result handed back when the modal closes.
		/// </summary>
		private BackupRestoreWizardComponentModel Model { get; } = new BackupRestoreWizardComponentModel();

		/// <summary>
		/// Cancelled by showCancellationRequestedAsync; its token goes to the restore controller,
		/// the restore request and the restore call.
		/// </summary>
		private readonly CancellationTokenSource _wantCancel = new CancellationTokenSource();
		/// <summary>
		/// Reset when processing starts and set in startProcessing's finally block, so cancel paths
		/// waiting on it resume only once the restore has returned or thrown.
		/// </summary>
		private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);
		/// <summary>
		/// Set by coreClose; keeps OnPopupClosed and DisposeAsync from cancelling or closing a
		/// second time.
		/// </summary>
		private bool didOkOrCancel;

		// Eigene Überschreibungen der Texte der Wizard-Knöpfe.
		private string nextButtonText = "Weiter";
		private string cancelButtonText = "Abbrechen";

		/// <summary>
		/// welcomePage is read for its busy flag and progressPage for the progress text, each
		/// null-checked before use.
		/// </summary>
		private BackupRestoreWizardWelcomeComponent welcomePage = null!;
		private BackupRestoreWizardDestinationComponent destinationPage = null!;
		private BackupRestoreWizardProgressComponent progressPage = null!;
		private BackupRestoreWizardFinishedSuccessComponent finishedSuccessPage = null!;
		private BackupRestoreWizardFinishedErrorComponent finishedErrorPage = null!;

		#region Buttons

		/// <summary>
		/// All buttons start hidden and disabled; they change only when updateUi runs after
		/// fillData has marked the data as filled.
		/// </summary>
		private bool previousButtonVisible = false;
		private bool nextButtonVisible = false;
		private bool cancelButtonVisible = false;
		private bool previousButtonEnabled = false;
		private bool nextButtonEnabled = false;
		private bool cancelButtonEnabled = false;

		/// <summary>
		/// Baseline for every state: all three buttons visible and enabled with default captions;
		/// updateUi then turns off what the current state does not allow.
		/// </summary>
		private void resetWizardButtons()
		{
			this.previousButtonEnabled = true;
			this.previousButtonVisible = true;
			this.nextButtonEnabled = true;
			this.nextButtonVisible = true;
			this.nextButtonText = "Weiter";
			this.cancelButtonEnabled = true;
			this.cancelButtonVisible = true;
			this.cancelButtonText = "Abbrechen";
		}

		#endregion

		#region Zustandsmaschine behandeln

		/// <summary>
		/// Guards against nested calls, such as one arriving while updateUi is awaiting
		/// WizardCancel; the nested call leaves the button flags as they are.
		/// </summary>
		private bool _insideUpdateUi = false;
		/// <summary>
		/// Stays false until the first OnParametersSetAsync calls fillData; until then updateUi
		/// does nothing, so the call from OnInitializedAsync, which Blazor runs before
		/// OnParametersSetAsync, has no effect.
		/// </summary>
		private bool _dataFilled = false;

		private async Task updateUi()
		{
			if (!this._dataFilled)
				return;

			if (this._insideUpdateUi)
				return;

			this._insideUpdateUi = true;
			try
			{
				this.resetWizardButtons();

				switch (this.Model.CurrentState)
				{
					case BackupRestoreWizardComponentStateMachineState.WelcomePage:
						this.previousButtonVisible = false;

						// Next requires the welcome page not to be busy and the selected backup's
						// file to exist; a null backup, null info or missing file all yield false.
						this.nextButtonEnabled = this.welcomePage?.IsBusy != true && this.Model.SelectedBackup?.UnderlyingInfo?.File.SafeExists() == true;
						this.cancelButtonEnabled = this.welcomePage?.IsBusy != true;
						break;
					case BackupRestoreWizardComponentStateMachineState.Destination:
						this.nextButtonText = "Start";
						// Next, captioned Start, stays disabled while the folder name is null,
						// empty or blank, e.g. "  " keeps it off.
						this.nextButtonEnabled = !string.IsNullOrWhiteSpace(this.Model.NewFolderName);
						break;
					case BackupRestoreWizardComponentStateMachineState.Processing:
						this.nextButtonVisible = false;
						this.previousButtonVisible = false;

						this.cancelButtonVisible = true;
						// Once a cancel is under way the button stays visible but disabled and
						// shows the cancelling text, so a second click cannot start another
						// cancellation.
						this.cancelButtonEnabled = !this._isCancelling;
						this.cancelButtonText = this._isCancelling ? CancellingProgressText : "Abbrechen";
						break;
					case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
						this.previousButtonVisible = false;
						this.nextButtonVisible = false;
						// Only the close button remains; coreClose then returns Ok if no
						// processing exception was stored.
						this.cancelButtonText = "Schließen";
						break;
					case BackupRestoreWizardComponentStateMachineState.FinishedError:
						// Previous stays enabled here, letting WizardGotoPrev return to
						// Destination for another attempt.
						this.nextButtonVisible = false;
						break;
					case BackupRestoreWizardComponentStateMachineState.UserCancelled:
						this.previousButtonVisible = false;
						this.nextButtonVisible = false;
						this.cancelButtonVisible = false;
						// Reaching UserCancelled closes the wizard; WizardCancel returns at once
						// when a closing handler is already running, which is the case when
						// WizardCancel or DisposeAsync led to this state.
						await this.WizardCancel();
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			finally
			{
				this._insideUpdateUi = false;
			}
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();

			await this.updateUi();
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			// Nur EINMAL Daten laden.
			this.fillData();
			// First call after fillData that actually sets the button flags; StateHasChanged goes
			// through InvokeAsync so the render picks them up.
			await this.updateUi();
			await this.InvokeAsync(this.StateHasChanged);
		}

		/// <summary>
		/// Refreshes the button flags outside a state change; it only forwards to updateUi.
		/// </summary>
		private async Task OnNeedUpdateUi()
		{
			await this.updateUi();
		}

		#endregion

		/// <summary>
		/// Runs its body once; later parameter updates find the flag set and return.
		/// </summary>
		private void fillData()
		{
			if (this._dataFilled)
				return;

			this._dataFilled = true;
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);
			if (!firstRender)
				return;
		}

		/// <summary>
		/// Changes state and refreshes the UI; going from WelcomePage to Destination proposes a
		/// folder name, and entering Processing runs the whole restore before this method returns,
		/// followed by another refresh for the state the restore left.
		/// </summary>
		private async Task changeStateMachineTo(BackupRestoreWizardComponentStateMachineState newState)
		{
			BackupRestoreWizardComponentStateMachineState oldState = this.Model.CurrentState;
			this.Model.CurrentState = newState;
			if (oldState == BackupRestoreWizardComponentStateMachineState.WelcomePage &&
				newState == BackupRestoreWizardComponentStateMachineState.Destination)
			{
				// Proposes a name unique inside the projects folder, based on the backup's name or
				// an empty string if none is selected; only the last segment of the returned path
				// is kept, and a null result becomes an empty string, which keeps Next disabled.
				this.Model.NewFolderName =
					ProducerFileHelper.GetUniqueFolderNameInFolder(
							AppHost.MainHost.Instance.FolderStorageManager.ProjectsFolder.FullName,
							this.Model.SelectedBackup?.Name ?? string.Empty)
						.GetFileNameFromFilePath() ?? string.Empty;
			}

			await this.updateUi();
			await this.InvokeAsync(this.StateHasChanged);

			// The oldState check keeps a repeated switch to Processing from starting a second
			// restore.
			if (newState != oldState && newState == BackupRestoreWizardComponentStateMachineState.Processing)
			{
				await this.startProcessing();
				await this.updateUi();
				await this.InvokeAsync(this.StateHasChanged);
			}
		}

		/// <summary>
		/// Runs the restore and picks the follow-up state; if cancellation was requested the
		/// outcome is not evaluated and the state is left to the cancel path.
		/// </summary>
		private async Task startProcessing()
		{
			CancellationToken ct = this._wantCancel.Token;
			// Clears any earlier signal so a wait begun during this run lasts until this run ends.
			this._waitUntilCancelledHandle.Reset();
			try
			{
				await this.startProcessingInternal(ct);

				// Nicht fertig gewesen?
				if (this._wantCancel.IsCancellationRequested)
				{
					// Nichts tun.
				}
				else
				{
					// Fehler?
					if (this.Model.ProcessingException != null)
						LogAndTraceHelper.LogError(this.Model.ProcessingException, "Fehler beim Aktivieren.");

					// Errors were already caught and stored by startProcessingInternal, so this
					// point is reached after both success and failure.
					await this.doHandleAfterProcessing();
				}
			}
			catch (OperationCanceledException) when (this._wantCancel.IsCancellationRequested)
			{
				// Cancel ist nicht "okay", es kann aber auch am Haupt-Cancel liegen. Dann besser auch nicht. Auch nicht natürlichen Cancel des GUI-Tasks.
			}
			finally
			{
				// Runs on success, failure and cancellation alike, releasing whichever cancel path
				// waits on the handle.
				this._waitUntilCancelledHandle.Set();
			}
		}

		/// <summary>
		/// Calls the restore controller and copies its destination folder, rebuild flag and
		/// warnings into the model; any exception other than a cancellation on this token is stored
		/// in the model instead of thrown.
		/// </summary>
		private async Task startProcessingInternal(CancellationToken ct)
		{
			AppHost.MainHost.Instance.ApplyCulture();
			try
			{
				ct.ThrowIfCancellationRequested();

				var model = this.Model;
				// Clears the previous attempt's result, so a retry from FinishedError does not
				// keep stale values.
				model.Result.ProjectFolderPathToLoad = null;
				model.Result.WantRebuild = false;
				model.ProcessingException = null;

				// Backup wiederherstellen
				ProjectRestoreBackupController controller = new ProjectRestoreBackupController(
					AppHost.MainHost.Instance.Project.Context,
					AppHost.MainHost.Instance,
					new LayoutDownloadController(),
					new WidgetDownloadController(),
					AppHost.MainHost.Instance,
					AppHost.MainHost.Instance,
					ct.ToCancelable(),
					RestoreBackupHelper.GetUpgradeProjectDelegate(Context.MainForm));

				// Restores the chosen backup zip into a folder named by Model.NewFolderName; a
				// missing selection passes a null zip path.
				RestoreBackupResult result = await controller.RestoreBackupAsync(
					AppHost.MainHost.Instance.Project,
					new RestoreBackupInformation
					{
						BackupZipFilePath = model.SelectedBackup?.UnderlyingInfo?.File?.FullName,
						NewWebName = this.Model.NewFolderName,
						Progress = ct.ToCancelable(),
						CancellationToken = ct,
					},
					ct);

				// Reached only if RestoreBackupAsync completes; after an exception these stay null
				// and false as cleared above.
				model.Result.ProjectFolderPathToLoad = result.DestinationFolderPath;
				model.Result.WantRebuild = result.WantRebuild;
				model.Warnings = result.Warnings;
			}
			catch (OperationCanceledException) when (ct.IsCancellationRequested)
			{
				// Auch echte Treffer weitermelden.
				throw;
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogError(ex, "Fehler beim Backup wiederherstellen.");

				// The stored exception decides the outcome: doHandleAfterProcessing moves to
				// FinishedError and coreClose returns Cancel; ErrorTitle is cleared and ErrorText
				// takes the exception's message.
				this.Model.ProcessingException = ex;
				this.Model.ErrorTitle = null;
				this.Model.ErrorText = ex.GetMessageIntelligent();
			}
		}

		/// <summary>
		/// When the popup closes without coreClose having run, the wizard is still cancelled.
		/// </summary>
		private async Task OnPopupClosed()
		{
			// Popup wurde geschlossen? Dennoch alles abbrechen.
			if (this.didOkOrCancel)
				return;

			await this.WizardCancel();
		}

		/// <summary>
		/// From FinishedError it goes back to Destination to retry with the same or another name;
		/// from WelcomePage it does nothing; Processing, FinishedSuccess and UserCancelled throw.
		/// </summary>
		private async Task WizardGotoPrev()
		{
			switch (this.Model.CurrentState)
			{
				case BackupRestoreWizardComponentStateMachineState.WelcomePage:
					break;
				case BackupRestoreWizardComponentStateMachineState.Destination:
					await this.changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.WelcomePage);
					break;
				case BackupRestoreWizardComponentStateMachineState.Processing:
					throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Zurückgehen.");
				case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
					throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Zurückgehen.");
				case BackupRestoreWizardComponentStateMachineState.FinishedError:
					await this.changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.Destination);
					break;
				case BackupRestoreWizardComponentStateMachineState.UserCancelled:
					throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Zurückgehen.");
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private async Task WizardGotoNext()
		{
			switch (this.Model.CurrentState)
			{
				case BackupRestoreWizardComponentStateMachineState.WelcomePage:
					await this.changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.Destination);
					break;
				case BackupRestoreWizardComponentStateMachineState.Destination:
					await this.changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.Processing);
					break;
				case BackupRestoreWizardComponentStateMachineState.Processing:
					throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Weitergehen.");
				case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
					throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Weitergehen.");
				case BackupRestoreWizardComponentStateMachineState.FinishedError:
					throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Weitergehen.");
				case BackupRestoreWizardComponentStateMachineState.UserCancelled:
					// Next is ignored once the wizard has been cancelled.
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Set while WizardCancel or safeCheckStopActivationBackgroundWorker runs; makes
		/// WizardCancel return immediately, so the UserCancelled branch of updateUi does not start
		/// a second close.
		/// </summary>
		private bool _insideClosingHandler = false;
		/// <summary>
		/// Set once cancellation begins and not cleared afterwards; updateUi reads it to disable
		/// the cancel button.
		/// </summary>
		private bool _isCancelling = false;

		private const string CancellingProgressText = "Wird abgebrochen…";

		/// <summary>
		/// Outside Processing it closes the modal directly; during Processing it cancels the token,
		/// waits for the restore to stop, switches to UserCancelled and closes with the state from
		/// before the switch.
		/// </summary>
		private async Task WizardCancel()
		{
			if (this._insideClosingHandler)
				return;

			this._insideClosingHandler = true;

			try
			{
				if (this.Model.CurrentState != BackupRestoreWizardComponentStateMachineState.Processing)
				{
					await this.coreClose(this.Model.CurrentState);
					return;
				}

				switch (this.Model.CurrentState)
				{
					case BackupRestoreWizardComponentStateMachineState.WelcomePage:
					case BackupRestoreWizardComponentStateMachineState.Destination:
					case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
					case BackupRestoreWizardComponentStateMachineState.FinishedError:
					case BackupRestoreWizardComponentStateMachineState.UserCancelled:
						// Irgendwas ist schief gelaufen beim Aktivieren.
						// Wichtig ist hier, dass die Cancel-Handles nicht aktiv sind und es daher nicht hängt.
						this._waitUntilCancelledHandle.Set();
						goto case BackupRestoreWizardComponentStateMachineState.Processing;

					case BackupRestoreWizardComponentStateMachineState.Processing:
						await this.showCancellationRequestedAsync();

						// Waits on the handle set by startProcessing's finally block; if the
						// helper stops waiting first, the wizard closes anyway.
						await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(this._waitUntilCancelledHandle, nameof(BackupRestoreWizardComponent));

						// Captured before the switch so coreClose sees the state the restore left;
						// only FinishedSuccess without an exception would yield Ok.
						BackupRestoreWizardComponentStateMachineState prevState = this.Model.CurrentState;
						if (this.Model.CurrentState != BackupRestoreWizardComponentStateMachineState.UserCancelled)
						{
							await this.changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.UserCancelled);
							await this.InvokeAsync(this.StateHasChanged);
						}

						// Wenn es schon zu lange gedauert hat, einfach so beenden.
						// Ansonsten war der Wizard im Processing und der User will ihn beenden.
						await this.coreClose(prevState);
						return;

					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			finally
			{
				this._insideClosingHandler = false;
			}
		}

		/// <summary>
		/// Marks the wizard as closed and closes the modal: Ok only for FinishedSuccess with no
		/// stored exception, so e.g. FinishedError or UserCancelled give Cancel; the Result is
		/// passed either way.
		/// </summary>
		private async Task coreClose(BackupRestoreWizardComponentStateMachineState state)
		{
			this.didOkOrCancel = true;

			await this.BlazoredModal.CloseAsync(
				state != BackupRestoreWizardComponentStateMachineState.FinishedSuccess ||
				this.Model.ProcessingException != null
					? ModalResult.Cancel(this.Model.Result)
					: ModalResult.Ok(this.Model.Result));
		}

		/// <summary>
		/// Acts only in Processing: requests cancellation, waits for the restore to stop, then
		/// switches to UserCancelled, whose updateUi branch closes the wizard unless a closing
		/// handler is already active.
		/// </summary>
		private async Task checkStopActivationBackgroundWorker()
		{
			// Einzig im Processing laufen Vorgänge, wo man möglicherweise auf Cancel-Anforderung reagieren muss.
			if (this.Model.CurrentState == BackupRestoreWizardComponentStateMachineState.Processing)
			{
				await this.showCancellationRequestedAsync();
				await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(this._waitUntilCancelledHandle, nameof(BackupRestoreWizardComponent));

				// The state switch goes through InvokeAsync because this method also runs on the
				// fire-and-forget task started in OnPopupClosing.
				await this.InvokeAsync(async () =>
				{
					await this.changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.UserCancelled);
				});
			}
		}

		/// <summary>
		/// Marks the cancel as started, shows the cancelling text on the progress page, cancels the
		/// token, then refreshes the buttons and renders through InvokeAsync.
		/// </summary>
		private async Task showCancellationRequestedAsync()
		{
			this._isCancelling = true;

			if (this.progressPage != null)
				await this.progressPage.SetProgressTextAsync(CancellingProgressText);

			await this._wantCancel.CancelAsync();
			await this.InvokeAsync(async () =>
			{
				await this.updateUi();
				this.StateHasChanged();
			});
		}

		/// <summary>
		/// Reached only when no cancellation was requested; picks FinishedError if an exception was
		/// stored, else FinishedSuccess, unless the state is already UserCancelled.
		/// </summary>
		private async Task doHandleAfterProcessing()
		{
			await this.updateUi();

			// Fertig geworden. Aber evtl. hatte der User ja abgebrochen, werten wir das Ergebnis also nicht.
			if (this.Model.CurrentState == BackupRestoreWizardComponentStateMachineState.UserCancelled)
			{
			}
			else
				await this.changeStateMachineTo(this.Model.ProcessingException != null
					? BackupRestoreWizardComponentStateMachineState.FinishedError
					: BackupRestoreWizardComponentStateMachineState.FinishedSuccess);
		}

		/// <summary>
		/// A close the user triggers during Processing is refused and turned into a background
		/// cancellation, which closes the wizard once the restore has stopped; programmatic closes
		/// and closes in other states pass through.
		/// </summary>
		private async Task OnPopupClosing(PopupClosingEventArgs e)
		{
			LogAndTraceHelper.LogInfo("BackupRestoreWizardComponent.OnPopupClosing");

			if (e.CloseReason != PopupCloseReason.Programmatically)
			{
				// Geht nur ein Schließen in diesen Zuständen?
				if (this.Model.CurrentState == BackupRestoreWizardComponentStateMachineState.Processing)
				{
					e.Cancel = true;
					BlazorFireAndForgetTaskRunner.Run(nameof(BackupRestoreWizardComponent) + "." + nameof(this.checkStopActivationBackgroundWorker),
						async _ =>
						{
							await this.checkStopActivationBackgroundWorker();
						});
				}
			}

			// Completes synchronously; the cancellation work runs on the fire-and-forget task.
			await Task.CompletedTask;
		}

		/// <summary>
		/// Same as checkStopActivationBackgroundWorker but with the closing flag set, so the
		/// UserCancelled branch of updateUi returns without closing and the caller closes instead.
		/// </summary>
		private async Task safeCheckStopActivationBackgroundWorker()
		{
			this._insideClosingHandler = true;
			try
			{
				await this.checkStopActivationBackgroundWorker();
			}
			finally
			{
				this._insideClosingHandler = false;
			}
		}

		/// <summary>
		/// Call this either via destroying or cancelling
		/// </summary>
		/// <returns></returns>
		public async ValueTask DisposeAsync()
		{
			// DisposeAsync wird auch NACH OK oder Cancel nochmal aufgerufen.
			if (!this.didOkOrCancel)
			{
				// Reached when the component is disposed before coreClose ran: stops a running
				// restore, then closes the modal with Cancel.
				await this.safeCheckStopActivationBackgroundWorker();
				await this.coreClose(BackupRestoreWizardComponentStateMachineState.UserCancelled);
			}
		}
	}
}
