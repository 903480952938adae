/*
 * Runs a hyperlink check over the current web project inside a Blazored modal wizard that moves
 * through a small state machine: welcome, processing, then results, success or error. Options and
 * the last completed scan are restored in fillData; if the restored scan still has items after
 * exclusion filtering, the wizard opens straight on the results page. Moving to Processing starts
 * startProcessing, which runs the link-checking controller on a thread-pool task and passes this
 * component as its environment for cancellation, proxy handling and progress text. Every state
 * change goes through changeStateMachineTo, which re-derives the buttons in updateUi. All cancel
 * and close paths share _wantCancel and _waitUntilCancelledHandle, so the modal is closed only
 * after the worker has stopped or a timeout has passed.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.HyperLinkChecking.Content;
using NorvoFen.Main.Program.ProgramOptions.ProxyServer;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.HyperLinkChecking;

public sealed partial class CheckHyperLinksWizardComponent : RalvenorComponentBase, ILinkCheckerEnvironment, IAsyncDisposable
{
	/// <summary>
	/// Shown both as the progress text and as the cancel button caption while a running check is
	/// being stopped.
	/// </summary>
	private const string CancellingProgressText = "Wird abgebrochen…";

	/// <summary>
	/// Shared between the worker task and the Cancelable handed to the controller; cancelling it is
	/// how every stop path asks a running check to end.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new();
	/// <summary>
	/// Signalled by the finally block of startProcessing when a run ends, so cancel paths can wait
	/// for the worker before closing the modal; being an AutoResetEvent, it releases one waiter and
	/// then resets.
	/// </summary>
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

	/// <summary>
	/// Set as soon as this component issues a close itself, so OnPopupClosed and DisposeAsync do
	/// not close or cancel a second time.
	/// </summary>
	private bool didOkOrCancel = false;

	private Content.CheckHyperLinksWizardWelcomeComponent? welcomePage;
	private Content.CheckHyperLinksWizardProgressComponent? progressPage;
	private Content.CheckHyperLinksWizardFinishedResultsComponent? finishedResultsPage;
	private Content.CheckHyperLinksWizardFinishedSuccessComponent? finishedSuccessPage;
	private Content.CheckHyperLinksWizardFinishedErrorComponent? finishedErrorPage;

	private string nextButtonText = "Weiter";
	private string cancelButtonText = "Abbrechen";

	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject] private MainFormContext Context { get; set; } = null!;

	#region Model

	private CheckHyperLinksWizardComponentModel Model { get; } = new();

	#endregion

	#region Result

	/// <summary>
	/// Filled by OnWantGoTo with the page and article to jump to, and handed back to the caller
	/// when the modal is cancelled.
	/// </summary>
	private readonly CheckHyperLinksWizardComponentResult modalResult = new();

	#endregion

	#region State machine UI logic

	private bool previousButtonVisible;
	private bool nextButtonVisible;
	private bool cancelButtonVisible;

	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;

	/// <summary>
	/// Re-entrancy guard: the UserCancelled branch of updateUi calls WizardCancel, which can change
	/// state and call updateUi again.
	/// </summary>
	private bool _insideUpdateUi;
	/// <summary>
	/// Stays false until fillData has run; before that, updateUi returns without touching the
	/// buttons.
	/// </summary>
	private bool _dataFilled;
	/// <summary>
	/// Set once a stop has been requested and never cleared, so the Processing buttons keep showing
	/// the cancelling state.
	/// </summary>
	private bool _isCancelling;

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
	/// Derives the visibility, enabled state and captions of the three wizard buttons from
	/// Model.CurrentState, starting from the defaults in resetWizardButtons on each call.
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
			// Reset

			resetWizardButtons();

			// Update

			switch (Model.CurrentState)
			{
				case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
					{
						previousButtonVisible = false;

						// Next is enabled only when at least one kind of link check is selected;
						// with both options false the run cannot be started.
						nextButtonEnabled = Model.CheckExternalHyperLinks || Model.CheckInternalHyperLinks;

						break;
					}
				case CheckHyperLinksWizardComponentStateMachineState.Processing:
					{
						nextButtonVisible = false;
						previousButtonVisible = false;

						cancelButtonVisible = true;
						// While a stop is pending, the button is disabled and shows the cancelling
						// text so it cannot be pressed again.
						cancelButtonEnabled = !_isCancelling;
						cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";

						break;
					}
				case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
					{
						previousButtonVisible = true;

						nextButtonVisible = false;

						cancelButtonText = "Schließen";

						break;
					}
				case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
					{
						previousButtonVisible = false;

						nextButtonVisible = false;

						cancelButtonText = "Schließen";

						break;
					}
				case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
					{
						// Previous keeps its default visibility here, so from the error page the
						// user can go back to the welcome page through WizardGotoPrev.
						nextButtonVisible = false;

						break;
					}
				case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
					{
						previousButtonVisible = false;

						nextButtonVisible = false;

						cancelButtonVisible = false;

						// Reaching UserCancelled closes the modal through WizardCancel, unless a
						// closing handler is already running and its guard makes that call return
						// at once.
						await WizardCancel();

						break;
					}
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}

	#endregion

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		// In the Blazor lifecycle this runs before OnParametersSetAsync, so _dataFilled is still
		// false and this call returns without effect.
		await updateUi();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// fillData runs only once per component, so later parameter updates just refresh the
		// buttons and re-render.
		await fillData();

		await updateUi();

		await InvokeAsync(StateHasChanged);
	}

	private async Task OnNeedUpdateUi()
	{
		await updateUi();
	}

	/// <summary>
	/// Stores the selected result's page and article IDs in the modal result and closes the dialog;
	/// without a selection it does nothing.
	/// </summary>
	private async Task OnWantGoTo()
	{
		if (Model.SelectedItem is null)
		{
			return;
		}

		modalResult.WantGoto = true;
		modalResult.PageID = Model.SelectedItem.PageID;
		modalResult.ArticleID = Model.SelectedItem.ArticleID;

		await HidePopupCancel();
	}

	/// <summary>
	/// Restores the saved check options and the last completed scan results. Excluded URLs are
	/// removed first, and if any were removed the store is rewritten with the shorter array; for
	/// example 10 cached items with 2 now excluded are persisted again as 8.
	/// </summary>
	private async Task fillData()
	{
		if (_dataFilled)
		{
			return;
		}

		_dataFilled = true;

		// Alten Zwischenspeicher fuer letzten Lauf laden (Optionen & Ergebnisse)

		Model.CheckInternalHyperLinks = PersistanceHelper.RestoreValue(nameof(Model.CheckInternalHyperLinks), Model.CheckInternalHyperLinks).ToBoolean();
		Model.CheckExternalHyperLinks = PersistanceHelper.RestoreValue(nameof(Model.CheckExternalHyperLinks), Model.CheckExternalHyperLinks).ToBoolean();

		var project = MainHost.Instance.Project;

		var cachedLastRun = new LinkCheckingPersistanceManager(project.BaseFolderPath).TryRestore(true);

		// The cache is used only if it holds at least one item and the earlier run completed;
		// otherwise the wizard starts on the welcome page.
		if (cachedLastRun?.LastScanResults is not null 
			&& cachedLastRun.LastScanResults.Any()
			&& cachedLastRun.IsCompleted)
		{
			// Created without an environment because here it only serves IsUrlExcluded for
			// filtering.
			var controller = new LinkCheckingController(null, project);

			var filtered = filterExcludedProgressItems(
				cachedLastRun.LastScanResults,
				project,
				controller).ToArray();

			// Wenn sich die Ausschlussliste geändert hat, den Persistenzspeicher mit der
			// gefilterten Liste überschreiben, damit Ausgeschlossene beim nächsten Persist.
			// (das am Ende des Prüfvorgangs passiert) nicht erneut eingestreut werden.

			if (filtered.Length != cachedLastRun.LastScanResults.Length)
			{
				new LinkCheckingPersistanceManager(project.BaseFolderPath).Persist(new LinkCheckingPersistanceData
				{
					LastScanGenerator = cachedLastRun.LastScanGenerator,
					IsCompleted = cachedLastRun.IsCompleted,
					LastScanResults = filtered,
				});
			}

			Model.FoundItems = toViewModels(filtered, project);

			// If every cached item was excluded, the list is empty and the wizard stays on the
			// welcome page.
			if (Model.FoundItems.Any())
			{
				await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedResults);
			}
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Sets the new state, refreshes buttons and renders. Only a real transition into Processing
	/// starts a check, and it is awaited, so the caller resumes only after the run and its
	/// follow-up state change are done.
	/// </summary>
	private async Task changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState newState)
	{
		var oldState = Model.CurrentState;
		Model.CurrentState = newState;

		await updateUi();

		await InvokeAsync(StateHasChanged);

		if (newState != oldState)
		{
			if (newState == CheckHyperLinksWizardComponentStateMachineState.Processing)
			{
				await startProcessing();

				// By now doHandleAfterProcessing may have moved to a finished state, so the
				// buttons are derived again for that state.
				await updateUi();

				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// Runs the check off the UI thread and then chooses the result page. A cancelled run skips
	/// result handling and leaves the state to the cancel path, and the finally block always
	/// signals the waiting handle.
	/// </summary>
	private async Task startProcessing()
	{
		var ct = _wantCancel.Token;
		// Clears any leftover signal so a cancel path waits for this run, not an earlier one.
		_waitUntilCancelledHandle.Reset();

		try
		{
			// If the token is already cancelled before the task starts, Task.Run yields a
			// cancelled task and the OperationCanceledException is caught below.
			await Task.Run(() => startProcessingInternal(ct), ct);

			// Errors raised by cancellation inside the worker are stored as ProcessingException,
			// so this check must come first to keep a stopped run from showing the error page.
			if (_wantCancel.IsCancellationRequested)
			{
				return;
			}

			if (Model.ProcessingException is not null)
			{
				LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Aktivieren.");
			}

			await doHandleAfterProcessing();
		}
		catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
		{
			// ignore aborts.
		}
		finally
		{
			// Releases WaitForSignalOrTimeoutAsync in WizardCancel and
			// checkStopActivationBackgroundWorker whether the run succeeded, failed or was
			// cancelled.
			_waitUntilCancelledHandle.Set();
		}
	}

	/// <summary>
	/// Runs the controller with the selected options and the previous results, filters exclusions,
	/// persists the cleaned results as a completed scan and projects them for the view. Any
	/// exception is caught and stored in the model instead of being thrown.
	/// </summary>
	private async Task startProcessingInternal(CancellationToken ct)
	{
		// This runs on a thread-pool thread, so the host culture is applied before any work
		// starts.
		MainHost.Instance.ApplyCulture();

		try
		{
			ct.ThrowIfCancellationRequested();

			Model.SelectedItem = null;
			Model.ProcessingException = null;

			var project = MainHost.Instance.Project;

			// Alten Zwischenspeicher für letzten Lauf laden (Optionen & Ergebnisse)

			var cachedLastRun = new LinkCheckingPersistanceManager(project.BaseFolderPath).TryRestore(true);

			// Aktualisierungsuurlauf

			var controller = new LinkCheckingController(this, project);

			// Passing this component lets the controller read cancellation, request proxy
			// protection and report progress text through the ILinkCheckerEnvironment members
			// below.
			var result = await controller.Process(new LinkCheckingProcessInformation
			{
				CheckExternalHyperLinks = Model.CheckExternalHyperLinks,
				CheckInternalHyperLinks = Model.CheckInternalHyperLinks,
				CacheForLastScanResults = cachedLastRun?.LastScanResults?.ToList(),
			});

			var newResults = result;

			// Aktualisierungsuurlauf Ausschlussfilter für neue Ergebnisse

			var cleanedItems = filterExcludedProgressItems(
				newResults.ResultItems,
				project,
				controller).ToArray();

			// Overwrites the stored scan with the filtered results, so excluded URLs are not
			// carried into the next run's cache.
			new LinkCheckingPersistanceManager(project.BaseFolderPath).Persist(new LinkCheckingPersistanceData
			{
				LastScanGenerator = "zp-main",
				IsCompleted = true,
				LastScanResults = cleanedItems,
			});

			Model.FoundItems = toViewModels(cleanedItems, project);
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex, "Fehler beim Prüfen von Links.");

			// doHandleAfterProcessing picks the error page when this field is set, showing
			// ErrorText with no title.
			Model.ProcessingException = ex;
			Model.ErrorTitle = null;
			Model.ErrorText = ex.GetMessageIntelligent();
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Filtert Progress-Items, deren URL im Projekt ausgeschlossen ist.
	/// Wird auf den aus dem Persistenzspeicher geladenen und auf neu gescannten
	/// Ergebnissen verwendet.
	/// </summary>
	private static List<ProgressInfo> filterExcludedProgressItems(
		IEnumerable<ProgressInfo>? items,
		WebProject project,
		LinkCheckingController controller)
	{
		// A null sequence yields an empty list. FillValues supplies the ExternalUrl that the
		// controller tests against the project's exclusion list.
		return (items ?? Array.Empty<ProgressInfo>())
			.Where(item =>
			{
				var p = ProgressInfoHelper.FillValues(item, project);

				return !controller.IsUrlExcluded(p.ExternalUrl);
			})
			.ToList();
	}

	/// <summary>
	/// Projiziert Progress-Items in ViewModel-Items.
	/// </summary>
	private static List<Content.CheckHyperLinksResultItemViewModel> toViewModels(
		IEnumerable<ProgressInfo>? items,
		WebProject project)
	{
		// A null sequence yields an empty list; each item is completed with FillValues before
		// being turned into a view model.
		return (items ?? Array.Empty<ProgressInfo>())
			.Select(item => ProgressInfoHelper.FillValues(item, project))
			.Select(item => item.ToViewModel())
			.ToList();
	}

	/// <summary>
	/// The flag is set before cancelling the modal so that OnPopupClosed does not also run
	/// WizardCancel.
	/// </summary>
	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;

		await BlazoredModal.SafeCancelAsync(modalResult);
	}
	
	/// <summary>
	/// Handles closes this component did not start, treating them as a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (didOkOrCancel)
		{
			return;
		}

		await WizardCancel();
	}

	/// <summary>
	/// Only FinishedResults and FinishedError go back, both to the welcome page; Previous is a
	/// no-op on the welcome page and throws in states where the button is hidden.
	/// </summary>
	private async Task WizardGotoPrev()
	{
		switch (Model.CurrentState)
		{
			case CheckHyperLinksWizardComponentStateMachineState.Processing:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			}
			case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			}
			case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
			{
				await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.WelcomePage);

				break;
			}
			case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
			{
				await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.WelcomePage);

				break;
			}
			case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			}
			case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
			{
				break;
			}
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Only the welcome page moves forward; UserCancelled ignores Next, and every other state
	/// throws because Next is hidden there.
	/// </summary>
	private async Task WizardGotoNext()
	{
		switch (Model.CurrentState)
		{
			case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
			{
				// This await returns only after the whole check run and the change to its finished
				// state.
				await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.Processing);

				// Zwischenspeichern (Optionen & Ergebnisse)

				PersistanceHelper.SaveValue(nameof(Model.CheckInternalHyperLinks), Model.CheckInternalHyperLinks);
				// Both options are saved only after the run, and fillData restores them the next
				// time the wizard opens.
				PersistanceHelper.SaveValue(nameof(Model.CheckExternalHyperLinks), Model.CheckExternalHyperLinks);

				break;
			}
			case CheckHyperLinksWizardComponentStateMachineState.Processing:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			}
			case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			}
			case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			}
			case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			}
			case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
			{
				break;
			}
			default:
				throw new ArgumentOutOfRangeException();
		}
	}


	private bool _insideClosingHandler;

	/// <summary>
	/// Closes the wizard. Outside Processing it closes at once; during Processing it first stops
	/// the worker. The guard flag makes nested calls, such as the one from updateUi on
	/// UserCancelled, return immediately.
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
			// With no worker running there is nothing to wait for, so the modal can close
			// directly.
			if (Model.CurrentState != CheckHyperLinksWizardComponentStateMachineState.Processing)
			{
				// Ohne Rennengefahr abschließen.

				await coreClose(Model.CurrentState);
			}
			else
			{
				switch (Model.CurrentState)
				{
					case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
						_waitUntilCancelledHandle.Set();
						goto case CheckHyperLinksWizardComponentStateMachineState.Processing;
					case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
						_waitUntilCancelledHandle.Set();
						goto case CheckHyperLinksWizardComponentStateMachineState.Processing;
					case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
						_waitUntilCancelledHandle.Set();
						goto case CheckHyperLinksWizardComponentStateMachineState.Processing;
					case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
						_waitUntilCancelledHandle.Set();
						goto case CheckHyperLinksWizardComponentStateMachineState.Processing;
					case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
						_waitUntilCancelledHandle.Set();
						goto case CheckHyperLinksWizardComponentStateMachineState.Processing;
					case CheckHyperLinksWizardComponentStateMachineState.Processing:
					{
						// Marks the stop as pending, updates the progress text and buttons, and
						// cancels the token.
						await showCancellationRequestedAsync();

						// Waits until startProcessing signals that the worker has ended, or until
						// the helper's timeout passes.
						await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
							_waitUntilCancelledHandle,
							nameof(CheckHyperLinksWizardComponent));

						var prevState = Model.CurrentState;

						// Moving to UserCancelled calls updateUi, whose WizardCancel call returns
						// at once because of the guard flag, so the modal is closed only once,
						// below.
						if (Model.CurrentState != CheckHyperLinksWizardComponentStateMachineState.UserCancelled)
						{
							await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.UserCancelled);

							await InvokeAsync(StateHasChanged);
						}

						// prevState is Processing here, so coreClose reports a cancel.
						await coreClose(prevState);

						break;
					}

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
	/// Closes the modal with Model.Result either way; the result is Ok only from FinishedSuccess
	/// without a processing error, and Cancel in every other state.
	/// </summary>
	private async Task coreClose(CheckHyperLinksWizardComponentStateMachineState state)
	{
		didOkOrCancel = true;

		if (state == CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess
			&& Model.ProcessingException is null)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(Model.Result));
		}
		else
		{
			await BlazoredModal.CloseAsync(ModalResult.Cancel(Model.Result));
		}
	}

	/// <summary>
	/// Used when the dialog is closed from outside during a run: it stops the worker, waits for it,
	/// then moves to UserCancelled on the renderer's context. If no closing handler is active,
	/// updateUi then calls WizardCancel, which closes the modal as cancelled.
	/// </summary>
	private async Task checkStopActivationBackgroundWorker()
	{
		if (Model.CurrentState == CheckHyperLinksWizardComponentStateMachineState.Processing)
		{
			await showCancellationRequestedAsync();

			await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
				_waitUntilCancelledHandle,
				nameof(CheckHyperLinksWizardComponent));

			// InvokeAsync ist async - der modale Schliessaufruf muss darauf warten,
			// dass UserCancelled den Blazor-State erreicht hat bevor die Modal den
			// Benutzerabbruch meldet.
			await InvokeAsync(async () =>
			{
				await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.UserCancelled);
			});
		}
	}

	/// <summary>
	/// Order matters: _isCancelling is set before updateUi runs so the Processing branch disables
	/// the cancel button and shows the cancelling caption.
	/// </summary>
	private async Task showCancellationRequestedAsync()
	{
		_isCancelling = true;

		if (progressPage is not null)
		{
			await progressPage.SetProgressTextAsync(CancellingProgressText);
		}

		// Stops the controller through the Cancelable and makes startProcessing skip its result
		// handling.
		await _wantCancel.CancelAsync();

		await InvokeAsync(async () =>
		{
			await updateUi(); // Refresh buttons

			StateHasChanged();
		});
	}

	/// <summary>
	/// Chooses the finished page after a run that was not cancelled: error if an exception was
	/// stored, results if any items remain after filtering, otherwise success.
	/// </summary>
	private async Task doHandleAfterProcessing()
	{
		await updateUi();

		if (Model.CurrentState == CheckHyperLinksWizardComponentStateMachineState.UserCancelled)
		{
			// ignore (no longer interested in close now)

			return;
		}

		if (Model.ProcessingException is not null)
		{
			await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedError);
		}
		else if (Model.FoundItems.Any())
		{
			// Clears state from a previous display on the results page before it shows the new
			// items.
			finishedResultsPage?.Reset();

			await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedResults);
		}
		else
		{
			await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess);
		}
	}

	#region Closing

	/// <summary>
	/// Only non-default close reasons are handled. During Processing the close is refused and the
	/// stop runs in the background; the modal is closed later through the UserCancelled path.
	/// </summary>
	private async Task OnPopupClosing(PopupClosingEventArgs e)
	{
		LogAndTraceHelper.LogInfo("CheckHyperLinksWizardComponent.OnPopupClosing");

		if (e.CloseReason != default(PopupCloseReason))
		{
			switch (Model.CurrentState)
			{
				case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
					break;
				case CheckHyperLinksWizardComponentStateMachineState.Processing:
					{
						// Verhindern, dass sich der Dialog schliesst, wenn noch gestartet wird
						// und erst i.d. Hintergrund Stoppen muss.

						e.Cancel = true;

						// Not awaited, so the closing handler returns at once while the worker is
						// stopped and waited for.
						BlazorFireAndForgetTaskRunner.Run(nameof(CheckHyperLinksWizardComponent) + ".checkStopActivationBackgroundWorker", async _ =>
						{
							await checkStopActivationBackgroundWorker();
						});

						break;
					}
				case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
					break;
				case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
					break;
				case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
					break;
				case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Holds the closing guard while stopping so the UserCancelled change does not close the modal;
	/// DisposeAsync closes it itself right after.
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
	/// If the component is disposed without having closed the modal, any running check is stopped
	/// first and the modal is then closed as a cancel.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await safeCheckStopActivationBackgroundWorker();
			await coreClose(CheckHyperLinksWizardComponentStateMachineState.UserCancelled);
		}
	}

	#endregion

	/// <summary>
	/// Tells the controller to cancel once _wantCancel has been cancelled by any stop path; until
	/// then it reports NoCancel.
	/// </summary>
	Cancelable ILinkCheckerEnvironment.Cancelable => new(_ => _wantCancel.IsCancellationRequested ? CancelMode.Cancel : CancelMode.NoCancel);

	/// <summary>
	/// Runs the controller's web call with the current proxy, and passes the proxy dialog as the
	/// callback ProxyProtect can use to let the user reconfigure.
	/// </summary>
	Task ILinkCheckerEnvironment.DoProxyProtect(Func<System.Net.IWebProxy, Task> methodToProtect)
	{
		return ProxyProtect.DoProxyProtectAsync(
			() => methodToProtect(WebServiceManager.Current.WebProxy),
			showConfigureProxyDialogAsync);
	}

	/// <summary>
	/// The dialog is shown inside InvokeAsync because the controller calls this from the worker
	/// thread. The result is true only if the dialog reports Saved; a null result counts as false.
	/// </summary>
	private async Task<bool> showConfigureProxyDialogAsync()
	{
		var result = false;

		await InvokeAsync(async () =>
		{
			var modalData = await ConfigureWebServiceProxyServerComponentHelper.ShowConfigureWebServiceProxyServerComponent(Modal);

			result = modalData?.Saved ?? false;
		});

		return result;
	}

	void ILinkCheckerEnvironment.ReportProgressSimple(string text)
	{
		// Empty or null texts are dropped, so the last non-empty progress text stays visible.
		if (!string.IsNullOrEmpty(text))
		{
			// Called from the worker thread, so the text update is queued through the host's idle
			// queue rather than applied directly; the returned task is not awaited.
			MainHost.Instance.IdleQueueProcessor.AddAsync(nameof(ILinkCheckerEnvironment.ReportProgressSimple), async () =>
			{
				if (progressPage is not null)
				{
					await progressPage.SetProgressTextAsync(text);
				}
			});
		}
	}

	void ILinkCheckerEnvironment.ReportProgress(ProgressInfo progressInfo)
	{
		// Explicit do nothing.
	}
}
