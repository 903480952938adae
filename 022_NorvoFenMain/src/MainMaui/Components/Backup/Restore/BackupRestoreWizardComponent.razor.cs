/*
 * Runs a modal wizard that restores a project from a selected backup file, moving through welcome,
 * destination, processing and finished or cancelled states held in Model.CurrentState. Transitions
 * go through changeStateMachineTo, which suggests a target folder name, recomputes the footer
 * buttons in updateUi, re-renders and, on entering Processing, runs the restore on a thread-pool
 * thread. The worker and the cancel paths share _wantCancel and _waitUntilCancelledHandle:
 * cancelling trips the token, then waits up to 5000 ms for the handle before switching to
 * UserCancelled. The modal is closed through coreClose, which reports Ok with Model.Result only
 * after a successful restore and Cancel otherwise.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore;

using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.AppHost;
using Content;
using RuntimeBase.Files;
using Base;
using CommonInterfaces;
using DevExpress.Blazor;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;

/// <summary>
/// Implements IAsyncDisposable so that a wizard torn down without any close path having run still
/// stops a running restore and closes the modal.
/// </summary>
public sealed class BackupRestoreWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Inject]
	private MainFormContext Context
	{
		get;
		set;
	} = default!;

	/// <summary>
	/// The modal instance that coreClose closes, handing Model.Result back to whoever opened the
	/// wizard.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal
	{
		get;
		set;
	} = default!;

	/// <summary>
	/// Shared state passed to every page as its Model parameter; the worker writes Result, Warnings
	/// and the error fields into it.
	/// </summary>
	private BackupRestoreWizardComponentModel Model
	{
		get;
	} = new();

	/// <summary>
	/// Cancelled by WizardCancel or checkStopActivationBackgroundWorker; the worker sees it only
	/// through the token captured in startProcessing. It is created once and never replaced.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new();
	/// <summary>
	/// Signalled when a restore run ends, and polled by the cancel loops. Because it is an
	/// AutoResetEvent, a successful WaitOne(0) also clears it again.
	/// </summary>
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

	// UI-Status
	private bool previousButtonVisible;
	/// <summary>
	/// These flags and texts are only read by the footer template; updateUi resets them through
	/// resetWizardButtons and then adjusts them for the current state.
	/// </summary>
	private bool nextButtonVisible;
	private bool cancelButtonVisible;
	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;
	private string nextButtonText = "Weiter";
	private string cancelButtonText = "Abbrechen";

	/// <summary>
	/// Stops updateUi from re-entering itself, for example when its UserCancelled branch leads
	/// through WizardCancel back into changeStateMachineTo.
	/// </summary>
	private bool _insideUpdateUi;
	/// <summary>
	/// Set once by fillData; until then updateUi does nothing.
	/// </summary>
	private bool _dataFilled;
	/// <summary>
	/// Keeps WizardCancel from running while another close or stop path is active, including the
	/// nested call that updateUi makes on UserCancelled.
	/// </summary>
	private bool _insideClosingHandler;
	/// <summary>
	/// Set by coreClose so that OnPopupClosed and DisposeAsync do not close the modal a second
	/// time.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Set through the reference capture in addPage when the page for the current state renders.
	/// </summary>
	private BackupRestoreWizardWelcomeComponent welcomePage = default!;
	private BackupRestoreWizardDestinationComponent destinationPage = default!;
	private BackupRestoreWizardProgressComponent progressPage = default!;
	private BackupRestoreWizardFinishedSuccessComponent finishedSuccessPage = default!;
	private BackupRestoreWizardFinishedErrorComponent finishedErrorPage = default!;

	/// <summary>
	/// Baseline for every state: all three buttons visible and enabled with their default texts, so
	/// updateUi only has to change what differs.
	/// </summary>
	private void resetWizardButtons()
	{
		previousButtonEnabled = true;
		previousButtonVisible = true;

		nextButtonEnabled = true;
		nextButtonVisible = true;
		nextButtonText = "Weiter";

		cancelButtonEnabled = true;
		cancelButtonVisible = true;
		cancelButtonText = "Abbrechen";
	}

	/// <summary>
	/// Both guards turn early and nested calls into no-ops; the flag is cleared in finally so that
	/// a throw from the default case does not block later updates.
	/// </summary>
	private async Task updateUi()
	{
		if (!_dataFilled)
		{
			return;
		}

		if (_insideUpdateUi)
		{
			return;
		}

		_insideUpdateUi = true;

		try
		{
			resetWizardButtons();

			switch (Model.CurrentState)
			{
				case BackupRestoreWizardComponentStateMachineState.WelcomePage:
					// Zurück-Buttons auf der ersten Seite nicht anzeigen:
					previousButtonVisible = false;

					// Next is enabled only when a backup is selected and its file exists; with no
					// selection the null-conditional chain yields false.
					nextButtonEnabled = Model.SelectedBackup?.UnderlyingInfo?.File.Exists ?? false;

					break;
				case BackupRestoreWizardComponentStateMachineState.Destination:
					nextButtonText = "Start";
					// Start stays disabled while the folder name is empty or whitespace only.
					nextButtonEnabled = !string.IsNullOrWhiteSpace(Model.NewFolderName);
					break;
				case BackupRestoreWizardComponentStateMachineState.Processing:
					// bis zur Abarbeitung keine Vor-/Zurück-Schaltflächen
					nextButtonVisible = false;
					previousButtonVisible = false;

					// ermöglicht Abbruch
					cancelButtonVisible = true;
					cancelButtonText = "Abbrechen";

					break;
				case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
					// ab Fertig keine Zurück-Schaltfläche
					previousButtonVisible = false;

					// ab Fertig keine Weiter-Schaltfläche
					nextButtonVisible = false;

					// den Abbrechen-Button zu Schließen-Button umbennen
					cancelButtonText = "Schließen";
					break;

				// Back stays visible from the reset, and WizardGotoPrev returns to Destination, so
				// the restore can be tried again.
				case BackupRestoreWizardComponentStateMachineState.FinishedError:
					// ab Fertig keine Weiter-Schaltfläche
					nextButtonVisible = false;
					break;

				// Reached through changeStateMachineTo from a cancel or stop path, where
				// _insideClosingHandler makes the nested WizardCancel return at once; without that
				// flag set it closes the modal.
				case BackupRestoreWizardComponentStateMachineState.UserCancelled:
					// alle Buttons ausschalten
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonVisible = false;

					// hier wird automatisch abgebrochen
					await WizardCancel();

					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}

	/// <summary>
	/// Blazor runs this before OnParametersSetAsync, so _dataFilled is still false and this
	/// updateUi call has no effect.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		await updateUi();
	}

	protected override async Task OnParametersSetAsync()
	{
		// Parameter verarbeiten
		await base.OnParametersSetAsync();

		// Daten nachfüllen
		fillData();

		// First effective update: fillData has just set _dataFilled, so the buttons are computed
		// for the initial state here.
		await updateUi();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Passed to each page as NeedUpdateUi so a page can have the buttons recomputed from Model.
	/// </summary>
	private async Task OnNeedUpdateUi()
	{
		await updateUi();
	}

	private void fillData()
	{
		if (_dataFilled)
		{
			return;
		}

		_dataFilled = true;
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// The state is set before updateUi and the render so the new page shows first; only then does
	/// the restore run, which keeps this call pending until the run and its follow-up transition
	/// have ended.
	/// </summary>
	private async Task changeStateMachineTo(BackupRestoreWizardComponentStateMachineState newState)
	{
		var prevState = Model.CurrentState;

		// ab hier wird das UI dazu aktualisiert, bei einem Starten des Prozesses
		// wird der Fortschritt im UI gezeigt
		Model.CurrentState = newState;

		// Vorschlag für den Zielordnernamen =========================================
		if (prevState == BackupRestoreWizardComponentStateMachineState.WelcomePage &&
			newState == BackupRestoreWizardComponentStateMachineState.Destination)
		{
			// The suggestion is made only on the step from Welcome to Destination, so a name
			// entered on Destination survives going back there from FinishedError. It derives a
			// folder name that is unique in the projects folder from the backup name and keeps
			// only its last path segment.
			var pfi = ((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager.ProjectsFolder;
			var path = ProducerFileHelper.GetUniqueFolderNameInFolder(pfi.FullName, Model.SelectedBackup?.Name ?? string.Empty);
			Model.NewFolderName = ZspPathHelper.GetFileNameFromFilePath(path) ?? string.Empty;
		}
		// ======================================

		await updateUi();
		await InvokeAsync(StateHasChanged);

		// Prozess startet ===========================================================
		if (newState != prevState && newState == BackupRestoreWizardComponentStateMachineState.Processing)
		{
			// Only an actual change into Processing starts a run, so calling this again with
			// Processing while already in it does not start a second one.
			await startProcessing();
			await updateUi();
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// un_4_Start: Starten
	/// </summary>
	private async Task startProcessing()
	{
		var ct = _wantCancel.Token;

		// The restore runs on a thread-pool thread. If the token is already cancelled, Task.Run
		// throws before the work starts, and doHandleAfterProcessing is then skipped.
		// Cleared first and set when the work ends, so a waiting cancel is released only after
		// this run has finished, whether it succeeded, failed or was aborted.
		_waitUntilCancelledHandle.Reset();
		try
		{
			await Task.Run(() => startProcessingInternal(ct), ct);
		}
		finally
		{
			_waitUntilCancelledHandle.Set();
		}

		// Logged here as the outcome of the run; the worker's catch stores any failure, including
		// a cancellation thrown inside the restore.
		if (Model.ProcessingException != null)
		{
			LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Aktivieren.");
		}

		// Chooses the finished page unless a cancel path has already switched to UserCancelled.
		await doHandleAfterProcessing();
	}

	/// <summary>
	/// Any exception inside the try, including the OperationCanceledException from the token
	/// checks, is caught and stored, so the outcome is read from Model.ProcessingException rather
	/// than from the awaited task.
	/// </summary>
	private async Task startProcessingInternal(CancellationToken ct)
	{
		MainHost.Instance.ApplyCulture();

		try
		{
			ct.ThrowIfCancellationRequested();

			// Results and the previous error are cleared first so that a retry after FinishedError
			// does not report values from the earlier run.
			Model.Result.ProjectFolderPathToLoad = null;
			Model.Result.WantRebuild = false;
			Model.ProcessingException = null;

			// Both Cancelable callbacks turn a requested cancel into an OperationCanceledException
			// whenever the restore invokes them, and otherwise answer CancelMode.None.
			var ctrl = new ProjectRestoreBackupController(
				MainHost.Instance.Project.Context,
				MainHost.Instance,
				new LayoutDownloadController(),
				new WidgetDownloadController(),
				MainHost.Instance,
				MainHost.Instance,
				new Zeta.VoyagerLibrary.Core.Common.IO.Cancelable(_ =>
				{
					ct.ThrowIfCancellationRequested();
					return Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.None;
				}),
				RestoreBackupHelper.GetUpgradeProjectDelegate(Context.MainForm)
			);

			var restoreInfo = new RestoreBackupInformation
			{
				BackupZipFilePath = Model.SelectedBackup?.UnderlyingInfo?.File,
				NewWebName = Model.NewFolderName,
				Progress = new Zeta.VoyagerLibrary.Core.Common.IO.Cancelable(_ =>
				{
					ct.ThrowIfCancellationRequested();
					return Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.None;
				}),
			};

			// Auch hier wird der Prozess hart abgebrochen.
			var res = await ctrl.RestoreBackup(
				MainHost.Instance.Project,
				restoreInfo
			);

			// Reached only when RestoreBackup completed; Result then carries the folder to load
			// and the rebuild flag that coreClose hands back to the caller.
			Model.Result.ProjectFolderPathToLoad = res.DestinationFolderPath;
			Model.Result.WantRebuild = res.WantRebuild;
			Model.Warnings = res.Warnings;
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex, "Fehler beim Backup wiederherstellen.");
			Model.ProcessingException = ex;

			// The error details are left in Model for the pages, with the title cleared and the
			// text taken from the exception.
			Model.ErrorTitle = null;
			Model.ErrorText = ex.GetMessageIntelligent();
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Runs after the popup has closed; if no close path has closed the modal yet, WizardCancel
	/// does so and stops a running restore first.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await WizardCancel();
		}
	}

	/// <summary>
	/// Back is handled only on Destination and FinishedError; Welcome ignores it, and the states
	/// that hide the button throw if the handler runs anyway.
	/// </summary>
	private async Task WizardGotoPrev()
	{
		switch (Model.CurrentState)
		{
			case BackupRestoreWizardComponentStateMachineState.WelcomePage:
				// kann bei ersten Seite nicht auftreten
				break;
			case BackupRestoreWizardComponentStateMachineState.Destination:
				await changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.WelcomePage);
				break;
			case BackupRestoreWizardComponentStateMachineState.Processing:
				// kann hier nicht auftreten
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
				// kann hier nicht auftreten
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			case BackupRestoreWizardComponentStateMachineState.FinishedError:
				await changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.Destination);
				break;
			case BackupRestoreWizardComponentStateMachineState.UserCancelled:
				// kann hier nicht auftreten
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Next moves Welcome to Destination and Destination to Processing; the latter starts the
	/// restore and does not return until the run ends or is cancelled.
	/// </summary>
	private async Task WizardGotoNext()
	{
		switch (Model.CurrentState)
		{
			case BackupRestoreWizardComponentStateMachineState.WelcomePage:
				// un_1_Starten_klick

				// zum ersten "Konfigurieren"
				await changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.Destination);
				break;
			case BackupRestoreWizardComponentStateMachineState.Destination:
				// un_3_Start: Start

				// zum "Starten"
				await changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.Processing);
				break;
			case BackupRestoreWizardComponentStateMachineState.Processing:
				// kann hier nicht auftreten
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
				// kann hier nicht auftreten
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case BackupRestoreWizardComponentStateMachineState.FinishedError:
				// kann hier nicht auftreten
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case BackupRestoreWizardComponentStateMachineState.UserCancelled:
				// nichts zu tun
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Outside Processing this closes the modal with the current state, so Close on FinishedSuccess
	/// yields Ok. In Processing it cancels the token, waits for the worker, moves to UserCancelled
	/// and then closes.
	/// </summary>
	private async Task WizardCancel()
	{
		if (_insideClosingHandler)
		{
			return;
		}

		_insideClosingHandler = true;

		try
		{
			// un_2_1_Abbrechen_klick
			// un_3_4_Abbrechen_klick
			if (Model.CurrentState != BackupRestoreWizardComponentStateMachineState.Processing)
			{
				// kann hier nur im normalen Modus auftreten
				await coreClose(Model.CurrentState);
			}
			else
			{
				switch (Model.CurrentState)
				{
					case BackupRestoreWizardComponentStateMachineState.WelcomePage:
						_waitUntilCancelledHandle.Set();
						goto case BackupRestoreWizardComponentStateMachineState.Processing;
					case BackupRestoreWizardComponentStateMachineState.Destination:
						_waitUntilCancelledHandle.Set();
						goto case BackupRestoreWizardComponentStateMachineState.Processing;
					case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
						_waitUntilCancelledHandle.Set();
						goto case BackupRestoreWizardComponentStateMachineState.Processing;
					case BackupRestoreWizardComponentStateMachineState.FinishedError:
						_waitUntilCancelledHandle.Set();
						goto case BackupRestoreWizardComponentStateMachineState.Processing;
					case BackupRestoreWizardComponentStateMachineState.UserCancelled:
						_waitUntilCancelledHandle.Set();
						goto case BackupRestoreWizardComponentStateMachineState.Processing;
					case BackupRestoreWizardComponentStateMachineState.Processing:
						// un_2_4_Abbrechen
						// un_3_3_Abbrechen
						await _wantCancel.CancelAsync(); // Task.Delay usw. abbrechen
						await InvokeAsync(StateHasChanged); // UI-Refresh sonst wird nix angezeigt

						// After the 50th delay the loop still makes a 51st check before giving up,
						// and the close then goes ahead whether or not the worker has ended.
						const int maxWaitTimeMS = 5000;
						var maxWaitTimeMSleft = maxWaitTimeMS;

						// The loop polls until the worker signals the handle. The 5000 ms budget
						// caps the wait at 50 delays.
						while (!_waitUntilCancelledHandle.WaitOne(0))
						{
							if (maxWaitTimeMSleft <= 0)
							{
								break;
							}

							await Task.Delay(100);
							maxWaitTimeMSleft -= 100;
						}

						// Read after the wait, so it holds whatever state the worker's completion
						// reached in the meantime; coreClose reports Ok only if that was
						// FinishedSuccess with no exception.
						var prevState = Model.CurrentState;

						// The transition calls updateUi, whose UserCancelled branch calls
						// WizardCancel again; that call returns at once because
						// _insideClosingHandler is set.
						if (Model.CurrentState != BackupRestoreWizardComponentStateMachineState.UserCancelled)
						{
							// un_7_X_ChangeStateMachineFromTo
							await changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.UserCancelled);
							await InvokeAsync(StateHasChanged);
						}

						await coreClose(prevState);

						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}
		finally
		{
			_insideClosingHandler = false;
		}
	}

	/// <summary>
	/// Sets didOkOrCancel before closing so the Closed and dispose handlers skip their own close.
	/// Example: FinishedSuccess with ProcessingException null gives Ok(Result), while FinishedError
	/// or UserCancelled gives Cancel(Result).
	/// </summary>
	private async Task coreClose(BackupRestoreWizardComponentStateMachineState state)
	{
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(
			state == BackupRestoreWizardComponentStateMachineState.FinishedSuccess && Model.ProcessingException == null ?
				ModalResult.Ok(Model.Result) :
				ModalResult.Cancel(Model.Result)
		);
	}

	/// <summary>
	/// Wird ein Prozess gerade ausgeführt, dann wird versucht ihn abzubrechen.
	/// </summary>
	private async Task checkStopActivationBackgroundWorker()
	{
		// Unlike WizardCancel, this stops the worker and switches to UserCancelled but leaves
		// closing the modal to its caller.
		if (Model.CurrentState == BackupRestoreWizardComponentStateMachineState.Processing)
		{
			await _wantCancel.CancelAsync(); // Task.Delay usw. abbrechen
			await InvokeAsync(StateHasChanged); // UI-Refresh sonst wird nix angezeigt

			const int maxWaitTimeMS = 5000;
			var maxWaitTimeMSleft = maxWaitTimeMS;

			while (!_waitUntilCancelledHandle.WaitOne(0))
			{
				if (maxWaitTimeMSleft <= 0)
				{
					break;
				}

				await Task.Delay(100);
				maxWaitTimeMSleft -= 100;
			}

			await changeStateMachineTo(BackupRestoreWizardComponentStateMachineState.UserCancelled);
		}
	}

	/// <summary>
	/// Der Prozess wurde abgeschlossen. Nach dem Prozessieren auswerten,
	/// welchen Schritt wir als nächstes haben.
	/// </summary>
	private async Task doHandleAfterProcessing()
	{
		// Refreshes the buttons for the state at completion first; the early return keeps a cancel
		// already in effect from being replaced by a finished page.
		await updateUi();

		if (Model.CurrentState == BackupRestoreWizardComponentStateMachineState.UserCancelled)
		{
			return;
		}

		await changeStateMachineTo(
			Model.ProcessingException != null
				? BackupRestoreWizardComponentStateMachineState.FinishedError
				: BackupRestoreWizardComponentStateMachineState.FinishedSuccess
		);
	}

	/// <summary>
	/// Runs while the popup is closing, before Closed. It only stops a running restore, and
	/// OnPopupClosed then closes the modal.
	/// </summary>
	private async Task OnPopupClosing(PopupClosingEventArgs e)
	{
		LogAndTraceHelper.LogInfo("BackupRestoreWizardComponent.OnPopupClosing");

		await safeCheckStopActivationBackgroundWorker();
	}

	/// <summary>
	/// Holds _insideClosingHandler during the stop so that the switch to UserCancelled does not
	/// reach coreClose through updateUi and WizardCancel.
	/// </summary>
	private async Task safeCheckStopActivationBackgroundWorker()
	{
		_insideClosingHandler = true;

		try
		{
			await checkStopActivationBackgroundWorker();
		}
		finally
		{
			_insideClosingHandler = false;
		}
	}

	/// <summary>
	/// Stops a running restore and closes with a Cancel result when the component is disposed
	/// before any close path ran.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await safeCheckStopActivationBackgroundWorker();
			await coreClose(BackupRestoreWizardComponentStateMachineState.UserCancelled);
		}
	}

	/// <summary>
	/// Visible is fixed to true and outside clicks are ignored, so the popup ends only through its
	/// close button or the footer buttons, which both lead into the Closing/Closed callbacks or
	/// coreClose.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header =>
		{
			header.AddMarkupContent(18, "Backup wiederherstellen");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "data-bs-theme", "light");

			// One page is shown per state; UserCancelled leaves the div empty.
			switch (Model.CurrentState)
			{
				case BackupRestoreWizardComponentStateMachineState.WelcomePage:
					// Sequence numbers step by 4 because addPage uses sequence to sequence+3:
					// Welcome takes 22 to 25, the next page starts at 26, and the last one ends at
					// 41, just before the footer's 42.
					addPage<BackupRestoreWizardWelcomeComponent>(body, 22, page => welcomePage = page);
					break;
				case BackupRestoreWizardComponentStateMachineState.Processing:
					addPage<BackupRestoreWizardProgressComponent>(body, 26, page => progressPage = page);
					break;
				case BackupRestoreWizardComponentStateMachineState.Destination:
					addPage<BackupRestoreWizardDestinationComponent>(body, 30, page => destinationPage = page);
					break;
				case BackupRestoreWizardComponentStateMachineState.FinishedSuccess:
					addPage<BackupRestoreWizardFinishedSuccessComponent>(body, 34, page => finishedSuccessPage = page);
					break;
				case BackupRestoreWizardComponentStateMachineState.FinishedError:
					addPage<BackupRestoreWizardFinishedErrorComponent>(body, 38, page => finishedErrorPage = page);
					break;
				case BackupRestoreWizardComponentStateMachineState.UserCancelled:
					// nichts anzeigen
					break;
				default:
					throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
			}

			body.CloseElement();
		}));

		// A button is emitted only while its flag is visible; a false value for disabled makes
		// Blazor leave that attribute out.
		builder.AddAttribute(42, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => footer =>
		{
			if (previousButtonVisible)
			{
				footer.OpenElement(43, "button");
				footer.AddAttribute(44, "type", "button");
				footer.AddAttribute(45, "class", "btn btn-primary zp-btn-wizard");
				footer.AddAttribute(46, "disabled", !previousButtonEnabled);
				footer.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoPrev));
				footer.AddMarkupContent(48, "<i class=\"bi bi-chevron-left\"></i> Zurück");
				footer.CloseElement();
			}

			if (nextButtonVisible)
			{
				footer.OpenElement(49, "button");
				footer.AddAttribute(50, "type", "button");
				footer.AddAttribute(51, "class", "btn btn-primary zp-btn-wizard");
				footer.AddAttribute(52, "disabled", !nextButtonEnabled);
				footer.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoNext));
				footer.AddContent(54, nextButtonText);
				footer.AddMarkupContent(55, " <i class=\"bi bi-chevron-right\"></i>");
				footer.CloseElement();
			}

			if (cancelButtonVisible)
			{
				footer.OpenElement(56, "button");
				footer.AddAttribute(57, "type", "button");
				footer.AddAttribute(58, "class", "btn btn-secondary");
				footer.AddAttribute(59, "disabled", !cancelButtonEnabled);
				footer.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardCancel));
				footer.AddContent(61, cancelButtonText);
				footer.CloseElement();
			}
		}));

		builder.CloseComponent();
	}

	/// <summary>
	/// Each page gets the shared Model and the NeedUpdateUi callback, and its rendered instance is
	/// handed to capture so the matching field holds it.
	/// </summary>
	private void addPage<TPage>(RenderTreeBuilder builder, int sequence, Action<TPage> capture)
		where TPage : IComponent
	{
		builder.OpenComponent<TPage>(sequence);
		builder.AddComponentParameter(sequence + 1, "Model", Model);
		builder.AddComponentParameter(sequence + 2, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
		builder.AddComponentReferenceCapture(sequence + 3, value => capture((TPage)value));
		builder.CloseComponent();
	}
}
