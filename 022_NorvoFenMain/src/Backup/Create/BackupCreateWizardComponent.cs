/*
 * Runs a modal wizard that creates a project backup: a welcome page, a location page, a processing
 * step, then a success or error page, with a separate user-cancelled state. Model.CurrentState
 * holds the step. changeStateMachineTo sets it, recomputes the footer buttons through updateUi and
 * re-renders, and entering Processing runs the backup with a shared cancellation token. Cancel and
 * close paths cancel that token, then wait on an event that processing signals when it ends. They
 * then switch to UserCancelled and close the modal through coreClose. BuildRenderTree draws a
 * popup whose body shows the page for the current state and whose footer shows the buttons that
 * updateUi chose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.IO;

using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using DevExpress.Blazor;

using Zeta.VoyagerLibrary.Core.Logging;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Backup.Create;

public sealed class BackupCreateWizardComponent: NorvoFen.Main.UI.Base.RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Shown both as the disabled Cancel button's caption and as the progress page text once a
	/// cancel has been requested.
	/// </summary>
	private const string CancellingProgressText = "Wird abgebrochen…";

	/// <summary>
	/// Set only by coreClose. OnPopupClosed and DisposeAsync check it so that a modal that is
	/// already closed is not cancelled or closed a second time.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Filled by the reference captures in BuildRenderTree while the matching page is rendered.
	/// WizardGotoNext and showCancellationRequestedAsync use them with null checks because a page
	/// may not have rendered yet.
	/// </summary>
	private NorvoFen.Main.Backup.Create.Content.BackupCreateWizardWelcomeComponent? welcomePage;
	private NorvoFen.Main.Backup.Create.Content.BackupCreateWizardLocationComponent? locationPage;
	private NorvoFen.Main.Backup.Create.Content.BackupCreateWizardProgressComponent? progressPage;
	private NorvoFen.Main.Backup.Create.Content.BackupCreateWizardFinishedSuccessComponent? finishedSuccessPage;
	private NorvoFen.Main.Backup.Create.Content.BackupCreateWizardFinishedErrorComponent? finishedErrorPage;

	[Inject] private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; } = default!;

	[CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; } = default!;

	private BackupCreateWizardComponentModel Model { get; } = new();

	/// <summary>
	/// One token source for the component's lifetime. It is cancelled by
	/// showCancellationRequestedAsync and read by the processing run.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new();
	/// <summary>
	/// Reset when a processing run starts and set in its finally block. Cancel paths wait on it so
	/// they know the backup task has stopped.
	/// </summary>
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

	/// <summary>
	/// These start false, so the footer shows no buttons until updateUi first runs with _dataFilled
	/// set.
	/// </summary>
	private bool previousButtonVisible;
	private bool nextButtonVisible;
	private bool cancelButtonVisible;

	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;

	private string nextButtonText = "Weiter";
	private string cancelButtonText = "Abbrechen";

	/// <summary>
	/// Guards updateUi against being re-entered. A nested call returns at once and leaves the
	/// button state to the outer call.
	/// </summary>
	private bool _insideUpdateUi;

	/// <summary>
	/// Set by fillData in OnParametersSetAsync. Until then updateUi does nothing.
	/// </summary>
	private bool _dataFilled;

	/// <summary>
	/// Set while WizardCancel or safeCheckStopActivationBackgroundWorker runs. When the
	/// UserCancelled case in updateUi calls WizardCancel during one of these, that call returns at
	/// once instead of closing the modal itself.
	/// </summary>
	private bool _insideClosingHandler;
	/// <summary>
	/// Once set, it makes updateUi disable the Cancel button in Processing and give it the
	/// cancelling caption.
	/// </summary>
	private bool _isCancelling;

	/// <summary>
	/// Sets every button to visible and enabled with its default caption. updateUi then only
	/// switches off what the current state does not allow.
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
	/// Recomputes the footer button fields from Model.CurrentState. It does not re-render, so
	/// callers follow it with StateHasChanged.
	/// </summary>
	private async Task updateUi()
	{
		if (!_dataFilled)
		{
			return;
		}

		// Example: WizardCancel changes the state to UserCancelled, which runs updateUi; any
		// updateUi reached again from inside that run returns here.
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
				case BackupCreateWizardComponentStateMachineState.WelcomePage:
					previousButtonVisible = false;
					break;
				case BackupCreateWizardComponentStateMachineState.Location:
					// A normal backup counts only if the option is on and the folder path is
					// non-blank and exists on disk.
					bool canCreateNormalBackup = Model.StoreInNormalLocation &&
												 !string.IsNullOrWhiteSpace(Model.NormalLocationFolderPath) &&
												 System.IO.Directory.Exists(Model.NormalLocationFolderPath);
					bool canStoreOnWebserver = Model.StoreOnMyWebserver;
					bool canStoreInCloudLocation = Model.CloudLocations.Any(l => l.IsSelected);

					nextButtonText = "Start";
					// Example: normal location is on but the folder does not exist, the web server
					// option is off and no cloud location is selected. All three checks are false,
					// so Start is disabled.
					nextButtonEnabled = canCreateNormalBackup || canStoreOnWebserver || canStoreInCloudLocation;
					break;
				case BackupCreateWizardComponentStateMachineState.Processing:
					nextButtonVisible = false;
					previousButtonVisible = false;
					cancelButtonVisible = true;
					// _isCancelling stays set, so after a cancel request the button stays disabled
					// with the cancelling caption.
					cancelButtonEnabled = !_isCancelling;
					cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";
					break;
				case BackupCreateWizardComponentStateMachineState.FinishedSuccess:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonText = "Schließen";
					break;
				case BackupCreateWizardComponentStateMachineState.FinishedError:
					nextButtonVisible = false;
					break;
				case BackupCreateWizardComponentStateMachineState.UserCancelled:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonVisible = false;
					// Reaching UserCancelled closes the wizard. If a closing handler is already
					// active, WizardCancel returns at once and that handler closes the modal
					// instead.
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
	/// updateUi call returns without changes.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		await updateUi();
	}

	/// <summary>
	/// This is the first point where updateUi actually sets the buttons. The re-render that follows
	/// shows them.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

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
	/// Sets the state, refreshes the buttons and re-renders first, so the progress page is visible
	/// before the backup starts. The caller's click handler stays awaited for the whole backup run.
	/// </summary>
	private async Task changeStateMachineTo(BackupCreateWizardComponentStateMachineState newState)
	{
		BackupCreateWizardComponentStateMachineState oldState = Model.CurrentState;
		Model.CurrentState = newState;
		await updateUi();
		await InvokeAsync(StateHasChanged);

		// Re-entering the same state does nothing more. Only a real move into Processing starts a
		// backup, and afterwards the buttons are recomputed for whatever state processing left
		// behind.
		if (newState != oldState)
		{
			// Startpunkt des eigentlichen Backup-Durchlaufs:
			if (newState == BackupCreateWizardComponentStateMachineState.Processing)
			{
				await startProcessing();
				await updateUi();
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// Runs one backup, then moves to FinishedSuccess or FinishedError, unless a cancel was
	/// requested. In that case the cancel path owns the state change.
	/// </summary>
	private async Task startProcessing()
	{
		var ct = _wantCancel.Token;
		Model.ProcessingException = null;

		// The handle is reset so that a cancel path arriving during this run waits until the
		// finally block below.
		_waitUntilCancelledHandle.Reset();
		try
		{
			await startProcessingInternal(ct);

			// When a cancel was requested, doHandleAfterProcessing is skipped so that it does not
			// overwrite the UserCancelled state the cancel path sets.
			if (_wantCancel.IsCancellationRequested)
			{
				return;
			}

			if (Model.ProcessingException != null)
			{
				LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Aktivieren.");
			}

			await doHandleAfterProcessing();
		}
		catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
		{
		}
		finally
		{
			// Always released, whether the run succeeded, stored an error or was cancelled, so a
			// waiting cancel path can continue.
			_waitUntilCancelledHandle.Set();
		}
	}

	/// <summary>
	/// Builds a backup controller for the current project with a zip target writer and passes the
	/// wizard options to it. The result is stored in Model.BackupResult. Any failure other than
	/// this token's cancellation is logged and stored in the model, not thrown.
	/// </summary>
	private async Task startProcessingInternal(CancellationToken ct)
	{
		// Called before the backup so that work done during it uses the host's culture.
		NorvoFen.Main.AppHost.MainHost.Instance.ApplyCulture();

		try
		{
			ct.ThrowIfCancellationRequested();

			var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;

			var backupController = new NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.CoreBackupController(
				project,
				NorvoFen.Main.AppHost.MainHost.Instance,
				NorvoFen.Main.AppHost.MainHost.Instance,
				NorvoFen.Main.AppHost.MainHost.Instance.LayoutAndVariantLocator,
				new NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets.ZipFileBackupTargetWriter(
					NorvoFen.Main.AppHost.MainHost.Instance,
					project));

			// When no folder is set, none is passed, and the backup picks its own target. Cloud
			// locations without a unique name are dropped, and if none are selected the array is
			// empty. User layouts and widgets follow the templates option.
			Model.BackupResult = await backupController.CreateBackupAsync(new NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.CoreBackupInformation
			{
				BackupDestinationFolderPath = string.IsNullOrWhiteSpace(Model.NormalLocationFolderPath) ? null : new System.IO.DirectoryInfo(Model.NormalLocationFolderPath),
				DownloadOnlineData = Model.BackupDownloadOnlineData,
				CloudLocationUniqueNames = Model.CloudLocations
					.Where(l => l.IsSelected)
					.Select(l => l.CloudLocation.UniqueName)
					.Where(m => m != null)
					.Select(m => m!)
					.ToArray(),
				IncludeMedia = Model.BackupIncludeMedia,
				IncludeTemplates = Model.BackupIncludeTemplates,
				WantBackupUserLayoutsAndWidgets = Model.BackupIncludeTemplates,
				IncludeOutputFolder = false,
				IncludeCurrentLayout = Model.BackupIncludeCurrentLayout,
				WantPublishToWebServer = Model.StoreOnMyWebserver,
				WantRegularDestination = Model.StoreInNormalLocation,
				ReopenProjectAfterBackup = false,
				CancellationToken = ct
			}, ct);
		}
		catch (OperationCanceledException) when (ct.IsCancellationRequested)
		{
			// Only a cancellation of this run's token is rethrown; startProcessing catches it
			// under the same condition. Any other OperationCanceledException falls to the general
			// handler and is treated as an error.
			throw;
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex, "Fehler beim Backup erstellen.");

			// A non-null ProcessingException is what makes doHandleAfterProcessing pick
			// FinishedError and makes coreClose return a Cancel result.
			Model.ProcessingException = ex;
			Model.ErrorTitle = null;
			Model.ErrorText = ex.GetMessageIntelligent();
		}
	}

	/// <summary>
	/// If the popup closed without going through coreClose, this is treated as a cancel. In a
	/// non-processing state, that closes the modal with a Cancel or Ok result.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await WizardCancel();
		}
	}

	/// <summary>
	/// The back button is hidden in Processing, FinishedSuccess and UserCancelled, so those cases
	/// throw. FinishedError goes back to Location so the user can change settings and start again.
	/// </summary>
	private async Task WizardGotoPrev()
	{
		switch (Model.CurrentState)
		{
			case BackupCreateWizardComponentStateMachineState.WelcomePage:
				break;
			case BackupCreateWizardComponentStateMachineState.Location:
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
	/// Each page's settings are saved before leaving it. Next from Location starts the backup
	/// through the Processing transition. Next is hidden in the states that throw, and in
	/// UserCancelled it does nothing.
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

	/// <summary>
	/// Handles the Cancel or Close button and any close without an OK. Outside Processing it closes
	/// right away. During Processing it requests cancellation, waits for the run to end, switches
	/// to UserCancelled and then closes.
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
			// Example: in FinishedSuccess, the Close button reaches this branch, and coreClose
			// returns Ok when no exception was stored.
			if (Model.CurrentState != BackupCreateWizardComponentStateMachineState.Processing)
			{
				// Clean close:
				await coreClose(Model.CurrentState);
				return;
			}

			// Started and not yet finished, we want to stop this.
			BackupCreateWizardComponentStateMachineState prevState;
			switch (Model.CurrentState)
			{
				case BackupCreateWizardComponentStateMachineState.WelcomePage:
				case BackupCreateWizardComponentStateMachineState.Location:
				case BackupCreateWizardComponentStateMachineState.FinishedSuccess:
				case BackupCreateWizardComponentStateMachineState.FinishedError:
				case BackupCreateWizardComponentStateMachineState.UserCancelled:
					_waitUntilCancelledHandle.Set();
					break;

				case BackupCreateWizardComponentStateMachineState.Processing:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// Cancels the token and shows the cancelling text before waiting, so the user sees
			// feedback while the backup winds down.
			await showCancellationRequestedAsync();

			// Wait until the background job has stopped:
			await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(_waitUntilCancelledHandle, nameof(BackupCreateWizardComponent));

			// Change State as last operation:
			prevState = Model.CurrentState;
			if (Model.CurrentState != BackupCreateWizardComponentStateMachineState.UserCancelled)
			{
				await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.UserCancelled);

				// ReSharper disable once MethodHasAsyncOverload
				await InvokeAsync(StateHasChanged);
			}
			await coreClose(prevState);
		}
		finally
		{
			_insideClosingHandler = false;
		}
	}

	/// <summary>
	/// Marks the wizard as closed and closes the modal. The result is Ok only for FinishedSuccess
	/// with no stored exception; every other case returns Cancel. Both carry Model.Result.
	/// </summary>
	private async Task coreClose(BackupCreateWizardComponentStateMachineState state)
	{
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(
			state != BackupCreateWizardComponentStateMachineState.FinishedSuccess || Model.ProcessingException != null
				? Blazored.Modal.Services.ModalResult
					.Cancel(Model.Result)
				: Blazored.Modal.Services.ModalResult.Ok(Model.Result));
	}

	/// <summary>
	/// Stops a running backup without closing the modal directly. The switch to UserCancelled makes
	/// updateUi call WizardCancel, which closes the modal unless a closing handler is already
	/// active.
	/// </summary>
	private async Task checkStopActivationBackgroundWorker()
	{
		if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.Processing)
		{
			await showCancellationRequestedAsync();

			// Wait until the background job has stopped:
			await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(_waitUntilCancelledHandle, nameof(BackupCreateWizardComponent));

			// Marshalled through InvokeAsync because this method also runs from the
			// fire-and-forget runner, off the renderer's context.
			await InvokeAsync(async () =>
			{
				await changeStateMachineTo(BackupCreateWizardComponentStateMachineState.UserCancelled);
			});
		}
	}

	/// <summary>
	/// Sets the cancelling flag and progress text before cancelling the token, then recomputes and
	/// re-renders the buttons on the renderer's context.
	/// </summary>
	private async Task showCancellationRequestedAsync()
	{
		_isCancelling = true;
		if (progressPage is not null)
		{
			await progressPage.SetProgressTextAsync(CancellingProgressText);
		}
		await _wantCancel.CancelAsync();
		await InvokeAsync(async () =>
		{
			await updateUi();
			StateHasChanged();
		});
	}

	/// <summary>
	/// Called only after a run that was not cancelled. A stored exception selects FinishedError,
	/// otherwise FinishedSuccess.
	/// </summary>
	private async Task doHandleAfterProcessing()
	{
		await updateUi();
		if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.UserCancelled)
		{
			return;
		}

		await changeStateMachineTo(Model.ProcessingException == null
			? BackupCreateWizardComponentStateMachineState.FinishedSuccess
			: BackupCreateWizardComponentStateMachineState.FinishedError);
	}

	/// <summary>
	/// For any close reason other than the enum's default value while a backup is running, the
	/// close is vetoed and the stop runs in the background. The handler therefore returns at once,
	/// and the modal later closes through the UserCancelled transition. In other states the close
	/// goes ahead and OnPopupClosed handles it.
	/// </summary>
	private async Task OnPopupClosing(PopupClosingEventArgs e)
	{
		LogAndTraceHelper.LogInfo("BackupCreateWizardComponent.OnPopupClosing");

		var reason = e.CloseReason;
		if (reason != default(PopupCloseReason))
		{
			if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.Processing)
			{
				e.Cancel = true;
				BlazorFireAndForgetTaskRunner.Run(
					$"{nameof(BackupCreateWizardComponent)}.{nameof(checkStopActivationBackgroundWorker)}",
					async _ =>
				{
					await checkStopActivationBackgroundWorker();
				});
			}
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Sets _insideClosingHandler so that the UserCancelled transition does not close the modal
	/// itself. DisposeAsync then performs the close.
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

	// ReSharper disable once UnusedMember.Global
	public async ValueTask DisposeAsync()
	{
		// From IAsyncDisposable-interface
		if (!didOkOrCancel)
		{
			// Component is probably unloaded/cancelled.
			await safeCheckStopActivationBackgroundWorker();

			// Any run has been stopped by the call above, so this closes the modal once with a
			// Cancel result, as UserCancelled never yields Ok.
			await coreClose(BackupCreateWizardComponentStateMachineState.UserCancelled);
		}
	}

	/// <summary>
	/// Sequence numbers are fixed per call site, as Blazor's diffing requires. The header, body and
	/// footer are passed to the popup as templates.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		RenderFragment<IPopupElementInfo> headerTemplate = _ => header =>
		{
			header.AddMarkupContent(18, "\r\n\t\tBackup erstellen\r\n\t");
		};

		RenderFragment<IPopupElementInfo> bodyTemplate = _ => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "class", "h-100");

			// At most one page is rendered for the current state. Each page gets the shared Model
			// and the NeedUpdateUi callback, so an edit on a page can re-run updateUi, for example
			// to enable Start.
			if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.WelcomePage)
			{
				body.OpenComponent<Content.BackupCreateWizardWelcomeComponent>(22);
				body.AddComponentParameter(23, "Model", Model);
				body.AddComponentParameter(24, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(25, value => welcomePage = (Content.BackupCreateWizardWelcomeComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.Location)
			{
				body.OpenComponent<Content.BackupCreateWizardLocationComponent>(26);
				body.AddComponentParameter(27, "Model", Model);
				body.AddComponentParameter(28, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(29, value => locationPage = (Content.BackupCreateWizardLocationComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.Processing)
			{
				body.OpenComponent<Content.BackupCreateWizardProgressComponent>(30);
				body.AddComponentParameter(31, "Model", Model);
				body.AddComponentParameter(32, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(33, value => progressPage = (Content.BackupCreateWizardProgressComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.FinishedSuccess)
			{
				body.OpenComponent<Content.BackupCreateWizardFinishedSuccessComponent>(34);
				body.AddComponentParameter(35, "Model", Model);
				body.AddComponentParameter(36, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(37, value => finishedSuccessPage = (Content.BackupCreateWizardFinishedSuccessComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState == BackupCreateWizardComponentStateMachineState.FinishedError)
			{
				body.OpenComponent<Content.BackupCreateWizardFinishedErrorComponent>(38);
				body.AddComponentParameter(39, "Model", Model);
				body.AddComponentParameter(40, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				body.AddComponentReferenceCapture(41, value => finishedErrorPage = (Content.BackupCreateWizardFinishedErrorComponent)value);
				body.CloseComponent();
			}
			else if (Model.CurrentState != BackupCreateWizardComponentStateMachineState.UserCancelled)
			{
				// UserCancelled renders an empty container because the wizard is closing in that
				// state.
				throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
			}

			body.CloseElement();
		};

		RenderFragment<IPopupElementInfo> footerTemplate = _ => footer =>
		{
			// Each button is driven only by the fields that updateUi sets. A hidden button is not
			// rendered at all, while a disabled one is rendered with the disabled attribute.
			if (previousButtonVisible)
			{
				footer.OpenElement(43, "button");
				footer.AddAttribute(44, "type", "button");
				footer.AddAttribute(45, "class", "btn btn-primary zp-btn-wizard");
				footer.AddAttribute(46, "disabled", !previousButtonEnabled);
				footer.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoPrev));
				footer.AddMarkupContent(48, "<i class=\"bi bi-chevron-left\"></i> Zurück\r\n\t\t\t");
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
		};

		builder.OpenComponent<NorvoFen.Main.UI.Base.RalvenorDxPopup>(0);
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
		// An outside click does not close the popup. Closing goes through the Closing and Closed
		// handlers wired below.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", headerTemplate);
		builder.AddAttribute(19, "BodyContentTemplate", bodyTemplate);
		builder.AddAttribute(42, "FooterContentTemplate", footerTemplate);
		builder.CloseComponent();
	}
}
