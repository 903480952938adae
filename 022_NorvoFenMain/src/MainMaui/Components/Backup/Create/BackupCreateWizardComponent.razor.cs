/*
 * Runs a modal popup wizard that goes from a welcome page to a choice of storage location, creates
 * the backup on a thread-pool task and then shows success or error. Model.CurrentState drives
 * everything: BuildRenderTree picks the body page from it, and updateUi derives the footer button
 * flags from it after each transition made by changeStateMachineTo. Cancellation goes through one
 * CancellationTokenSource, which the backup's progress callback checks, and an AutoResetEvent that
 * the worker signals when it is done; the cancel paths poll that event for up to five seconds.
 * coreClose ends the Blazored modal with Ok or Cancel, and the closing, closed and dispose paths
 * only cancel while coreClose has not yet run.
 */
#region

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Backup.Create.Content;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Backup.Create;

/// <summary>
/// Implements IAsyncDisposable so that a popup torn down without going through coreClose still
/// stops a running backup and hands back a Cancel result.
/// </summary>
public sealed class BackupCreateWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
	//---------------------------------------
	#region members

	[Inject] private MainFormContext Context { get; set; }

	/// <summary>
	/// Supplied by the surrounding Blazored modal; coreClose closes it, which completes the result
	/// that ShowBackupCreateWizardComponent awaits.
	/// </summary>
	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	/// <summary>
	/// Set by coreClose before it closes the modal; OnPopupClosed and DisposeAsync check it so the
	/// modal is not cancelled and closed a second time.
	/// </summary>
	private bool didOkOrCancel;
	
	/// <summary>
	/// Captured during rendering so that WizardGotoNext can call PersistSettingsSafely on the page
	/// being left; each stays null until its page has rendered, hence the null-conditional calls.
	/// </summary>
	private BackupCreateWizardWelcomeComponent welcomePage;
	private BackupCreateWizardLocationComponent locationPage;
	private BackupCreateWizardProgressComponent progressPage;
	private BackupCreateWizardFinishedSuccessComponent finishedSuccessPage;
	private BackupCreateWizardFinishedErrorComponent finishedErrorPage;
	
	//======================================================================================
	#region buttons
	
	private readonly BackupCreateWizardComponentModel Model = new();

	private string nextButtonText = "Weiter";

	private string cancelButtonText = "Abbrechen";
	
	/// <summary>
	/// All of these start false, so no footer button shows until updateUi has run once after
	/// fillData.
	/// </summary>
	private bool previousButtonVisible;
	private bool nextButtonVisible;
	private bool cancelButtonVisible;
	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;

	/// <summary>
	/// Sets the baseline for every state: all three buttons shown and enabled, with their default
	/// captions; updateUi then overrides only what a state changes.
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

	#endregion



	/// <summary>
	/// Reentrancy guard: the UserCancelled branch awaits WizardCancel, and child pages can raise
	/// NeedUpdateUi while an update is running, so a nested call returns instead of resetting the
	/// buttons halfway.
	/// </summary>
	private bool _insideUpdateUi;
	private bool _dataFilled;

	/// <summary>
	/// One token source for the component's whole lifetime; the progress callback passed to
	/// CreateBackup throws as soon as it is cancelled.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new();
	/// <summary>
	/// Reset when processing starts and set by the worker after its try/catch, so the cancel paths
	/// can tell when the worker has stopped working on the backup.
	/// </summary>
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);


	private async Task updateUi()
	{
		if (!_dataFilled)
			return;
		if (_insideUpdateUi)
			return;
		_insideUpdateUi = true;
		try
		{
			resetWizardButtons();
			switch (Model.CurrentState)
			{
				case BackupCreateWizardComponentStateMachineState.WelcomePage:
					// for now hide it
					previousButtonVisible = false;
					break;
				case BackupCreateWizardComponentStateMachineState.Location:
					// let's see what we got in our wallet
					var validSelectionNormal = Model.StoreInNormalLocation && !string.IsNullOrWhiteSpace(Model.NormalLocationFolderPath) && Directory.Exists(Model.NormalLocationFolderPath);
					var validSelectionWebserver = Model.StoreOnMyWebserver;
					var validSelectionCloud = Model.CloudLocations.Any(l => l.IsSelected);

					nextButtonText = "Start";
					nextButtonEnabled = validSelectionNormal || validSelectionWebserver || validSelectionCloud;
					break;
				// While the backup runs, only the cancel button stays, so the user can neither go
				// back nor start a second run.
				case BackupCreateWizardComponentStateMachineState.Processing:
					nextButtonVisible = false;
					previousButtonVisible = false;
					cancelButtonVisible = true;
					cancelButtonText = "Abbrechen";
					break;
				case BackupCreateWizardComponentStateMachineState.FinishedSuccess:
					// don't go back after processing
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonText = "Schließen";
					break;
				case BackupCreateWizardComponentStateMachineState.FinishedError:
					nextButtonVisible = false;
					break;
				// Entering UserCancelled closes the popup through WizardCancel; when WizardCancel
				// itself or safeCheckStopActivationBackgroundWorker caused this state,
				// _insideClosingHandler is already true, so the call returns and leaves the close
				// to them.
				case BackupCreateWizardComponentStateMachineState.UserCancelled:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonVisible = false;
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

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		// Returns at once, because _dataFilled is only set later in OnParametersSetAsync.
		await updateUi();
	}

	private bool _insideClosingHandler;

	#endregion
	//======================================================================================
	#region rendering

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The sequence numbers are fixed literals, one per call site, so Blazor's diff can match
		// frames between renders; new content needs its own unique constant numbers.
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
		// Closing stops a running worker before the popup goes away; Closed then closes the modal
		// if nothing else has.
		builder.AddComponentParameter(15, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header =>
		{
			header.AddMarkupContent(18, "Backup erstellen");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "data-bs-theme", "light");

			// Exactly one page component is rendered per state, each sharing the same Model and
			// calling back into updateUi when its input changes; UserCancelled renders an empty
			// div and an unknown state throws.
			if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.WelcomePage)
			{
				body.OpenComponent<BackupCreateWizardWelcomeComponent>(22);
				body.AddComponentParameter(23, "Model", Model);
				body.AddComponentParameter(24, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(25, value => welcomePage = (BackupCreateWizardWelcomeComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.Location)
			{
				body.OpenComponent<BackupCreateWizardLocationComponent>(26);
				body.AddComponentParameter(27, "Model", Model);
				body.AddComponentParameter(28, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(29, value => locationPage = (BackupCreateWizardLocationComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.Processing)
			{
				body.OpenComponent<BackupCreateWizardProgressComponent>(30);
				body.AddComponentParameter(31, "Model", Model);
				body.AddComponentParameter(32, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(33, value => progressPage = (BackupCreateWizardProgressComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.FinishedSuccess)
			{
				body.OpenComponent<BackupCreateWizardFinishedSuccessComponent>(34);
				body.AddComponentParameter(35, "Model", Model);
				body.AddComponentParameter(36, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(37, value => finishedSuccessPage = (BackupCreateWizardFinishedSuccessComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.FinishedError)
			{
				body.OpenComponent<BackupCreateWizardFinishedErrorComponent>(38);
				body.AddComponentParameter(39, "Model", Model);
				body.AddComponentParameter(40, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(41, value => finishedErrorPage = (BackupCreateWizardFinishedErrorComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState != BackupCreateWizardComponentStateMachineState.UserCancelled)
			{
				throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
			}

			body.CloseElement();
		}));

		builder.AddAttribute(42, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => footer =>
		{
			if (previousButtonVisible)
			{
				footer.OpenElement(43, "button");
				footer.AddAttribute(44, "type", "button");
				footer.AddAttribute(45, "class", "btn btn-primary zp-btn-wizard");
				// Blazor leaves out a boolean attribute whose value is false, so this flag
				// directly enables or disables the button.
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
				// nextButtonText becomes "Start" on the location page; AddContent encodes the
				// text, while the chevron icon is added as raw markup.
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

	#endregion
	//======================================================================================
	#region lifecycle

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		// fillData marks the data as ready only once; the buttons are then computed and a render
		// is queued through InvokeAsync.
		fillData();
		await updateUi();
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnNeedUpdateUi()
	{
		await updateUi();
	}

	private void fillData()
	{
		if (_dataFilled)
			return;

		_dataFilled = true;
	}

	

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
	}

	#endregion
	//======================================================================================
	#region doing

	private async Task changeStateMachineTo(BackupCreateWizardComponentStateMachineState newState)
	{
		var oldState = Model.CurrentState;
		// The new state is set and rendered before processing starts, so the progress page is
		// visible while the backup runs.
		Model.CurrentState = newState;
		await updateUi();
		await InvokeAsync(StateHasChanged);

		// Only a real transition into Processing starts a backup, so setting the same state again
		// never starts a second run.
		if (newState != oldState)
		{
			if (newState == BackupCreateWizardComponentStateMachineState.Processing)
			{
				// startProcessing moves on to FinishedSuccess or FinishedError by itself through
				// doHandleAfterProcessing; the refresh after it renders that final state.
				await startProcessing();
				await updateUi();
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	#endregion
	//======================================================================================
	#region processing (backup erstellen)

	private async Task startProcessing()
	{
		// Captures the token before moving to the thread pool, and clears the previous run's
		// exception and wait-handle signal, so a retry after FinishedError starts clean.
		var ct = _wantCancel.Token;
		Model.ProcessingException = null;
		_waitUntilCancelledHandle.Reset();

		// Task.Run with an async lambda completes only when startProcessingInternal has finished;
		// errors are caught inside it and stored in Model.ProcessingException, so they are not
		// thrown here.
		await Task.Run(() =>
				startProcessingInternal(ct),
			ct);
		
		if (Model.ProcessingException != null)
			LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Aktivieren.");

		await doHandleAfterProcessing();
	}

	private async Task startProcessingInternal(CancellationToken ct)
	{
		// Runs on the worker thread, so the host's culture is applied there before any work
		// starts.
		MainHost.Instance.ApplyCulture();

		try
		{
			ct.ThrowIfCancellationRequested();

			// 2016-09-03: CoreBackupController >> CreateBackup >> alle erforderlichen Parameter:
			var localConnection = MainHost.Instance.Project;
			var controller = new CoreBackupController(
				localConnection,
				MainHost.Instance,
				MainHost.Instance,
				MainHost.Instance.LayoutAndVariantLocator,
				// 2016-09-03: wir haben aktuell immer als Quelle nur ein Update/Archiv-ZIP:
				new ZipFileBackupTargetWriter(
					MainHost.Instance,
					localConnection));

			// Mapping of the options: a blank folder path becomes a null destination, cloud
			// targets are the unique names of the selected locations with nulls dropped, the
			// templates flag also drives user layouts and widgets, and the output folder is never
			// included.
			Model.BackupResult = controller.CreateBackup(
				new CoreBackupInformation
				{
					BackupDestinationFolderPath = string.IsNullOrWhiteSpace(Model.NormalLocationFolderPath) ? null : new DirectoryInfo(Model.NormalLocationFolderPath),
					DownloadOnlineData = Model.BackupDownloadOnlineData,
					CloudLocationUniqueNames = Model.CloudLocations.Where(l => l.IsSelected).Select(l => l.CloudLocation.UniqueName).Where(m => m != null).Select(m => m!).ToArray(),
					IncludeMedia = Model.BackupIncludeMedia,
					IncludeTemplates = Model.BackupIncludeTemplates,
					WantBackupUserLayoutsAndWidgets = Model.BackupIncludeTemplates,
					IncludeOutputFolder = false,
					IncludeCurrentLayout = Model.BackupIncludeCurrentLayout,
					WantPublishToWebServer = Model.StoreOnMyWebserver,
					WantRegularDestination = Model.StoreInNormalLocation,
					Progress = new Cancelable(_ =>
					{
						// will be queried frequently in backup generation
						ct.ThrowIfCancellationRequested();
						return CancelMode.ProcessingFile;
					})
				});
		}
		catch (Exception ex)
		{
			// Any failure is logged and stored here, including the cancellation exception thrown
			// by the progress callback; ErrorText carries its message for the error state.
			LogAndTraceHelper.LogError(ex, "Fehler beim Backup erstellen.");
			Model.ProcessingException = ex;

			Model.ErrorTitle = null;
			Model.ErrorText = ex.GetMessageIntelligent();
		}

		// Signalled after the try/catch, so it fires whether the backup succeeded or failed, and
		// the cancel wait loops can end.
		_waitUntilCancelledHandle.Set();
		await Task.CompletedTask;
	}

	#endregion
	//======================================================================================
	#region events and navigation

	private async Task OnPopupClosed()
	{
		// i don't know, which way the popup is closed...
		if (!didOkOrCancel)
			await WizardCancel();
	}

	/// <summary>
	/// Back works only from Location and FinishedError; FinishedError returns to Location so that
	/// another target can be chosen and the backup retried. Processing, FinishedSuccess and
	/// UserCancelled hide the button, so reaching them throws.
	/// </summary>
	private async Task WizardGotoPrev()
	{
		switch (Model.CurrentState)
		{
			case BackupCreateWizardComponentStateMachineState.WelcomePage:
				// do nothing
				break;
			case BackupCreateWizardComponentStateMachineState.Location:
				// goto welcome page
				await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.WelcomePage);
				break;
			case BackupCreateWizardComponentStateMachineState.Processing:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			case BackupCreateWizardComponentStateMachineState.FinishedSuccess:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			case BackupCreateWizardComponentStateMachineState.FinishedError:
				await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.Location);
				break;
			case BackupCreateWizardComponentStateMachineState.UserCancelled:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	
	/// <summary>
	/// Saves the current page's settings before moving on; from Location the move into Processing
	/// starts the backup inside changeStateMachineTo. A click in UserCancelled is ignored, and the
	/// other states hide the button and throw.
	/// </summary>
	private async Task WizardGotoNext()
	{
		switch (Model.CurrentState)
		{
			case BackupCreateWizardComponentStateMachineState.WelcomePage:
				welcomePage?.PersistSettingsSafely();
				await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.Location);
				break;
			case BackupCreateWizardComponentStateMachineState.Location:
				locationPage?.PersistSettingsSafely();
				await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.Processing);
				break;
			case BackupCreateWizardComponentStateMachineState.Processing:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case BackupCreateWizardComponentStateMachineState.FinishedSuccess:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case BackupCreateWizardComponentStateMachineState.FinishedError:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case BackupCreateWizardComponentStateMachineState.UserCancelled:
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	private async Task WizardCancel()
	{
		// Keeps the call made from updateUi's UserCancelled branch from doing anything while this
		// method or the popup-closing path is already running.
		if (_insideClosingHandler)
			return;
		
		_insideClosingHandler = true;
		try
		{
			// Outside Processing there is no worker to stop, so the modal closes at once with the
			// current state.
			if (Model.CurrentState != BackupCreateWizardComponentStateMachineState.Processing)
			{
				await coreClose(Model.CurrentState);
				return;
			}

			switch (Model.CurrentState)
			{
				case BackupCreateWizardComponentStateMachineState.Processing:
					// After this the progress callback throws on its next query; the popup stays
					// open while the loop below waits.
					await _wantCancel.CancelAsync();
					await InvokeAsync(StateHasChanged);

					// Wait at most 5 seconds until worker has finished -- hopefully really this short
					// 2016-07-12, notwendig, weil wir ansonsten sofort beim Abbruch die
					// RollbackBackup-Funktion ausführen, der dann schon angefangene Prozesse zerstören kann:
					var maxWaitTimeMs = 5000;
					// WaitOne(0) only polls, so the UI thread keeps running between the 100 ms
					// delays; 5000 ms in 100 ms steps gives at most 50 polls before the wait gives
					// up.
					while (!_waitUntilCancelledHandle.WaitOne(0))
					{
						if (maxWaitTimeMs <= 0)
							// bad shape. hopefully not really happen -- give it up after this time...
							break;
						await Task.Delay(100);
						maxWaitTimeMs -= 100;
					}

					// Normally still Processing at this point, so coreClose hands back a Cancel
					// result.
					var prevState = Model.CurrentState;

					if (Model.CurrentState != BackupCreateWizardComponentStateMachineState.UserCancelled)
					{
						await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.UserCancelled);
						await InvokeAsync(StateHasChanged);
					}

					await coreClose(prevState);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		finally
		{
			_insideClosingHandler = false;
		}
	}

	/// <summary>
	/// Ok is returned only for FinishedSuccess with no stored exception; closing from FinishedError
	/// or UserCancelled, for example, gives ModalResult.Cancel. Both carry Model.Result.
	/// </summary>
	private async Task coreClose(BackupCreateWizardComponentStateMachineState state)
	{
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(state != BackupCreateWizardComponentStateMachineState.FinishedSuccess || (Model.ProcessingException != null)
			? ModalResult.Cancel(Model.Result)
			: ModalResult.Ok(Model.Result));
	}

	/// <summary>
	/// Does the same cancel-and-wait as WizardCancel but does not close the modal; it only switches
	/// to UserCancelled. Outside Processing it does nothing.
	/// </summary>
	private async Task checkStopActivationBackgroundWorker()
	{
		if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.Processing)
		{
			await _wantCancel.CancelAsync();
			await InvokeAsync(StateHasChanged);

			// Wait at most 5 seconds until worker has finished -- hopefully really this short
			// 2016-07-12, notwendig, weil wir ansonsten sofort beim Abbruch die
			// RollbackBackup-Funktion ausführen, der dann schon angefangene Prozesse zerstören kann:
			var maxWaitTimeMs = 5000;
			while (!_waitUntilCancelledHandle.WaitOne(0))
			{
				if (maxWaitTimeMs <= 0)
					// bad shape. hopefully not really happen -- give it up after this time...
					break;
				await Task.Delay(100);
				maxWaitTimeMs -= 100;
			}

			await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.UserCancelled);
		}
	}

	/// <summary>
	/// Runs after the worker has finished: if a cancel path has already moved to UserCancelled it
	/// stops there; otherwise a null ProcessingException leads to FinishedSuccess and any exception
	/// leads to FinishedError.
	/// </summary>
	private async Task doHandleAfterProcessing()
	{
		await updateUi();

		if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.UserCancelled)
			return; // wir haben abgebrochen...
		
		await changeStateMachineTo(Model.ProcessingException == null
			? BackupCreateWizardComponentStateMachineState.FinishedSuccess
			: BackupCreateWizardComponentStateMachineState.FinishedError);
	}

	private async Task OnPopupClosing(PopupClosingEventArgs e)
	{
		LogAndTraceHelper.LogInfo("BackupCreateWizardComponent.OnPopupClosing");
		await safeCheckStopActivationBackgroundWorker();
	}

	/// <summary>
	/// Holds _insideClosingHandler for the whole call, so the move to UserCancelled does not reach
	/// WizardCancel's own close; the caller decides whether to close.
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
	/// Acts only if coreClose never ran: it stops a running backup, then closes the modal with a
	/// Cancel result, since UserCancelled is never FinishedSuccess.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await safeCheckStopActivationBackgroundWorker();
			await coreClose(BackupCreateWizardComponentStateMachineState.UserCancelled);
		}
	}

	#endregion
}
