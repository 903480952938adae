/*
 * Searches in the background for the places where one image asset is used, inside a Blazor modal
 * dialog, and then shows a results, success or error page. After the first render the component
 * moves its state machine to Processing. That step runs the search on a thread-pool task, stores
 * the found items or the exception on the shared Model, and then moves on to FinishedResults,
 * FinishedSuccess or FinishedError. updateUi turns the current state into button visibility,
 * enabled flags and captions, and BuildRenderTree draws the popup, the page for that state and the
 * footer from those fields. Cancelling trips the shared CancellationTokenSource, waits on the
 * event that startProcessing sets when its task ends, and then closes the modal through the
 * cascaded BlazoredModalInstance.
 */
#nullable enable
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Data.Caching;
using NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage;

/// <summary>
/// Implements IAsyncDisposable so that disposal without a prior OK or cancel still stops a running
/// search and closes the modal as cancelled.
/// </summary>
public sealed class ShowImageAssetUsageWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Used twice: as the cancel button caption while cancelling, and as the progress page text set
	/// by showCancellationRequestedAsync.
	/// </summary>
	private const string CancellingProgressText = "Wird abgebrochen…";

	/// <summary>
	/// Shared between the UI and the background search. showCancellationRequestedAsync cancels it,
	/// and the search reads it both as the task's token and through the Cancelable callback passed
	/// to GetUsages.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new CancellationTokenSource();
	/// <summary>
	/// Starts unsignalled. startProcessing resets it before the task and sets it in its finally
	/// block. The cancel paths wait on it, with a timeout helper, so closing happens only after the
	/// worker has ended.
	/// </summary>
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(initialState: false);

	/// <summary>
	/// The same instance is passed to every child page as its Model parameter. Its CurrentState
	/// drives both updateUi and the body template.
	/// </summary>
	private ShowImageAssetUsageWizardComponentModel Model { get; } = new ShowImageAssetUsageWizardComponentModel();

	/// <summary>
	/// Set by HidePopupCancel and coreClose. OnPopupClosed and DisposeAsync read it so that a modal
	/// this component has already closed is not cancelled a second time.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Filled by the reference captures in BuildRenderTree for whichever page is rendered.
	/// progressPage stays null until the Processing page has rendered, hence the null check before
	/// it is used.
	/// </summary>
	private ShowImageAssetUsageWizardWelcomeComponent? welcomePage;
	private ShowImageAssetUsageWizardProgressComponent? progressPage;
	private ShowImageAssetUsageWizardFinishedResultsComponent? finishedResultsPage;
	private ShowImageAssetUsageWizardFinishedSuccessComponent? finishedSuccessPage;
	private ShowImageAssetUsageWizardFinishedErrorComponent? finishedErrorPage;

	/// <summary>
	/// Gets or sets die Blazored-Modal-Instanz, cascadedValueDrill von außen.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Looked up through the project's asset manager in startProcessingInternal. If no asset has
	/// this ID, the thrown message becomes the error page text.
	/// </summary>
	[Parameter]
	public int ImageAssetId { get; set; }

	/// <summary>
	/// Filled only by OnWantGoTo and handed to SafeCancelAsync. This is a different object from
	/// Model.Result, which coreClose passes instead.
	/// </summary>
	private readonly ShowImageAssetUsageWizardComponentResult modalResult = new ShowImageAssetUsageWizardComponentResult();

	/// <summary>
	/// The footer state fields that follow are written only by resetWizardButtons and updateUi, and
	/// are read by the footer template.
	/// </summary>
	private string nextButtonText = "Weiter";
	private string cancelButtonText = "Abbrechen";

	private bool previousButtonVisible;
	private bool nextButtonVisible;
	private bool cancelButtonVisible;

	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;


	// Use this to prevent re-entrancy problems caused by asynchronous methods and the owning component being disposed while the method is still running.
	private bool _insideUpdateUi;

	/// <summary>
	/// Set on the first fillData call, which runs in OnParametersSetAsync. Until then updateUi
	/// returns at once, so the call from OnInitializedAsync, which runs earlier in the lifecycle,
	/// changes nothing.
	/// </summary>
	private bool _dataFilled;

	/// <summary>
	/// True if we're in the midst of handling a closing event (for example, the cancel or close button being clicked).
	/// We use this to prevent the user pressing the "cancel" button multiple times (which would start up multiple
	/// activation workers).
	/// </summary>
	private bool _insideClosingHandler;

	/// <summary>
	/// True, wenn der Cancel-Pfad bereits ein Abbruchsignal an die laufende Verarbeitung transportiert hat.
	/// Die UI kann dadurch weiterhin offen bleiben, bis der Worker sein eigenes Ende signalisiert.
	/// </summary>
	private bool _isCancelling;

	/// <summary>
	/// Restores the fully visible and enabled defaults. updateUi then narrows them per state, so
	/// any field a case does not touch keeps this default.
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

	/// <summary>
	/// Recomputes the footer state from Model.CurrentState. The flag matters for UserCancelled:
	/// that case calls WizardCancel, which can call changeStateMachineTo and so updateUi again, and
	/// the nested call returns immediately instead of recursing.
	/// </summary>
	private async Task updateUi()
	{
		if (!_dataFilled) return;
		if (this._insideUpdateUi) return;

		this._insideUpdateUi = true;

		try
		{
			this.resetWizardButtons();

			// Example: in Processing with _isCancelling true, the cancel button stays visible but
			// is disabled and captioned "Wird abgebrochen…".
			switch (this.Model.CurrentState)
			{
				case ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage:
				{
					this.previousButtonVisible = false;
					this.nextButtonEnabled = true;
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.Processing:
				{
					this.nextButtonVisible = false;
					this.previousButtonVisible = false;

					this.cancelButtonVisible = true;
					this.cancelButtonEnabled = !this._isCancelling;
					this.cancelButtonText = this._isCancelling ? CancellingProgressText : "Abbrechen";
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedResults:
				{
					this.previousButtonVisible = true;
					this.nextButtonVisible = false; // no more next
					this.cancelButtonText = "Schließen";
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedSuccess:
				{
					this.previousButtonVisible = false;
					this.nextButtonVisible = false; // no more next
					this.cancelButtonText = "Schließen";
					break;
				}

				// FinishedError keeps the Previous button visible and the cancel caption
				// "Abbrechen" from the reset, so the user can go back to the welcome page.
				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedError:
				{
					this.nextButtonVisible = false; // no more next
					break;
				}

				// Entering this state closes the modal from inside updateUi. Because the state is
				// no longer Processing, WizardCancel goes straight to coreClose, unless a closing
				// handler is already running.
				case ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled:
				{
					this.previousButtonVisible = false;
					this.nextButtonVisible = false; // no more next
					this.cancelButtonVisible = false; // no more cancel button
					// Important: close the popup, to prevent infinite recursion.
					await this.WizardCancel();
					break;
				}

				// An unknown state throws, but the finally block still clears the re-entrancy
				// flag.
				default:
				{
					throw new ArgumentOutOfRangeException();
				}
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

		await this.updateUi();
	}

	/// <summary>
	/// fillData runs before updateUi, so this is the first call in which updateUi actually computes
	/// the buttons for the initial state.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		await this.fillData();
		await this.updateUi();

		// StateHasChanged weil wir aus hidePopup() von innerhalb einer non-render-Methode raus kommen.
		await this.InvokeAsync(this.StateHasChanged);
	}

	private async Task OnNeedUpdateUi()
	{
		await this.updateUi();
	}

	/// <summary>
	/// Invoked by the results page's WantGoTo callback. It copies the selected item's location into
	/// modalResult and closes via HidePopupCancel, which sets didOkOrCancel so that OnPopupClosed
	/// does not also run WizardCancel.
	/// </summary>
	private async Task OnWantGoTo()
	{
		if (this.Model.SelectedItem == null)
			// should not happen, but safeguard
			return;

		modalResult.WantGoto = true;
		modalResult.PageID = this.Model.SelectedItem.PageId;
		modalResult.ArticleID = this.Model.SelectedItem.ArticleId;
		modalResult.AttributeID = this.Model.SelectedItem.AttributeId;
		modalResult.AttributeName = this.Model.SelectedItem.AttributeName;

		await this.HidePopupCancel();
	}

	/// <summary>
	/// Only flips the flag on the first call and loads nothing. Later parameter sets return
	/// immediately.
	/// </summary>
	private async Task fillData()
	{
		if (_dataFilled) return;
		_dataFilled = true;

		await Task.CompletedTask;
	}

	/// <summary>
	/// The search is started after the first render rather than during initialisation, so the popup
	/// is already on screen when processing begins.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
			await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.Processing);
	}

	/// <summary>
	/// Sets the state, recomputes buttons and re-renders. Only when entering Processing from
	/// another state does it then await the whole search and re-render again. Because of that
	/// await, a call to Processing returns only after doHandleAfterProcessing has moved on to a
	/// finished state or cancellation has ended the run.
	/// </summary>
	private async Task changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState newState)
	{
		var oldState = this.Model.CurrentState;

		this.Model.CurrentState = newState;

		await this.updateUi();

		// Make sure we're in sync with the blazor code.
		await this.InvokeAsync(this.StateHasChanged);

		if (newState != oldState && newState == ShowImageAssetUsageWizardComponentStateMachineState.Processing)
		{
			await this.startProcessing();
			await this.updateUi();
			await this.InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Runs the search off the UI thread. If the token is already cancelled, Task.Run throws
	/// OperationCanceledException, which the filtered catch swallows. On a cancellation request it
	/// returns without changing pages. The finally block sets the event on every outcome, so cancel
	/// paths waiting on it are released.
	/// </summary>
	private async Task startProcessing()
	{
		var ct = _wantCancel.Token;

		_waitUntilCancelledHandle.Reset();
		try
		{
			await Task.Run(() => this.startProcessingInternal(ct), ct);

			// Prüfen ob User "Cancel" während der Verarbeitung angeklickt hat.
			if (_wantCancel.IsCancellationRequested) return;

			// ProcessingException is assigned by the catch block in startProcessingInternal; here
			// it is logged before choosing the next page.
			if (Model.ProcessingException != null)
				LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Suchen nach Verwendungen eines Image-Assets.");

			// Weiter zur nächste Wizard-Page.
			await this.doHandleAfterProcessing();
		}
		catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
		{
			// Nichts : Wurde extern gecancelled.
		}
		finally
		{
			_waitUntilCancelledHandle.Set();
		}
	}

	/// <summary>
	/// Runs on a thread-pool thread and first applies the host's culture there. It clears the
	/// previous selection and error, then loads the asset through the cache and collects its
	/// usages, leaving out those that cannot be navigated to. Progress reports are ignored, and
	/// cancellation is polled through _wantCancel.
	/// </summary>
	private async Task startProcessingInternal(CancellationToken ct)
	{
		MainHost.Instance.ApplyCulture();

		try
		{
			ct.ThrowIfCancellationRequested();

			this.Model.SelectedItem = null;
			this.Model.ProcessingException = null;

			// Image holen.
			var project = MainHost.Instance.Project;
			// A one-element list. A null lookup throws a plain Exception, which the general catch
			// below turns into error page data.
			var images = new[]
					{
						project.AssetManager.GetImageAssetByID(this.ImageAssetId, DataCacheUsage.CacheAndUse)
						?? throw new Exception($"Bild mit ID {this.ImageAssetId} nicht gefunden.")
					}
					.ToList();

			// Suche die Verwendungen.
			var usages = ImageAssetUsageDeterminationController.GetUsages(
					 images: images,
					 cancelable: new Cancelable(_ => this._wantCancel.IsCancellationRequested ? CancelMode.Cancel : CancelMode.Undefined),
					 progress: _ => { },
					 includeNonGotoable: false
				 );
			// Maps each usage to a view model. CanGoto is true if the usage reports it or has a
			// positive attribute ID; for example, AttributeID 5 gives true even when CanGoto()
			// returns false.
			var resultItems = usages
				.Select(r => new ShowImageAssetUsageResultItemViewModel
				{
					PageId = r.PageID,
					ArticleId = r.ArticleID,
					AttributeId = r.AttributeID,
					AttributeName = r.AttributeName,
					CanGoto = r.CanGoto() || r.AttributeID > 0,
					UIName = r.GetUIName(),
				})
				.ToList();

			this.Model.FoundItems = resultItems;
		}
		catch (OperationCanceledException)
		{
			// Switches to UserCancelled on the renderer's dispatcher. The updateUi call in that
			// switch then invokes WizardCancel, which closes the modal unless a closing handler
			// already owns the close.
			await this.InvokeAsync(async () =>
			{
				await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled);
			});
			return;
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex, "Fehler beim Suchen nach Verwendungen eines Image-Assets.");

			// Stores the failure on the Model so that doHandleAfterProcessing picks FinishedError
			// and the error page can show ErrorText. ErrorTitle is cleared.
			this.Model.ProcessingException = ex;
			this.Model.ErrorTitle = null;
			this.Model.ErrorText = ex.GetMessageIntelligent();
		}
		await Task.CompletedTask;
	}

	/// <summary>
	/// Marks the close as done by this component before cancelling the modal with modalResult as
	/// payload.
	/// </summary>
	private async Task HidePopupCancel()
	{
		this.didOkOrCancel = true;

		await this.BlazoredModal.SafeCancelAsync(this.modalResult);
	}

	/// <summary>
	/// Handles the popup's Closed event. If no close path of this component ran first, it treats
	/// the close as a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!this.didOkOrCancel)
		{
			await this.WizardCancel();
		}
	}

	/// <summary>
	/// Going back from the results or error page returns to the welcome page without rerunning the
	/// search. On the welcome page it does nothing. The other states throw.
	/// </summary>
	private async Task WizardGotoPrev()
	{
		switch (this.Model.CurrentState)
		{
			case ShowImageAssetUsageWizardComponentStateMachineState.Processing:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Zurückgehen.");
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage:
			{
				// first page
				break;
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.FinishedSuccess:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Zurückgehen.");
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.FinishedError:
			{
				await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage);
				break;
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.FinishedResults:
			{
				await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage);
				break;
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Zurückgehen.");
			}

			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Next is meaningful only on the welcome page, where entering Processing starts a new search.
	/// UserCancelled ignores it, and the other states throw.
	/// </summary>
	private async Task WizardGotoNext()
	{
		switch (this.Model.CurrentState)
		{
			case ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage:
			{
				await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.Processing);
				break;
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.Processing:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Weitergehen.");
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.FinishedResults:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Weitergehen.");
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.FinishedSuccess:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Weitergehen.");
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.FinishedError:
			{
				throw new Exception($"Unerwarteter State-Machine-Status '{this.Model.CurrentState}' beim Weitergehen.");
			}

			case ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled:
				break;

			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// The flag makes repeated clicks, or closing paths that arrive while a close is already
	/// running, return at once. Outside Processing it closes immediately with the current state.
	/// During Processing it signals cancellation, waits for the worker's event or the timeout,
	/// switches to UserCancelled (whose nested WizardCancel call returns because of the flag), and
	/// then closes.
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
			// Outside of processing, simply close the popup.
			if (this.Model.CurrentState != ShowImageAssetUsageWizardComponentStateMachineState.Processing)
			{
				await this.coreClose(this.Model.CurrentState);
				return;
			}

			switch (this.Model.CurrentState)
			{
				case ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage:
				{
					// If the background thread has not yet started, cancel it directly.
					this._waitUntilCancelledHandle.Set();
					goto case ShowImageAssetUsageWizardComponentStateMachineState.Processing;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedResults:
				{
					// If the background thread has not yet started, cancel it directly.
					this._waitUntilCancelledHandle.Set();
					goto case ShowImageAssetUsageWizardComponentStateMachineState.Processing;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedSuccess:
				{
					// If the background thread has not yet started, cancel it directly.
					this._waitUntilCancelledHandle.Set();
					goto case ShowImageAssetUsageWizardComponentStateMachineState.Processing;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedError:
				{
					// If the background thread has not yet started, cancel it directly.
					this._waitUntilCancelledHandle.Set();
					goto case ShowImageAssetUsageWizardComponentStateMachineState.Processing;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled:
				{
					// If the background thread has not yet started, cancel it directly.
					this._waitUntilCancelledHandle.Set();
					goto case ShowImageAssetUsageWizardComponentStateMachineState.Processing;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.Processing:
				{
					// Cancel the background thread.
					await showCancellationRequestedAsync();

					// Blocks until cancellation is confirmed.
					await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(_waitUntilCancelledHandle, nameof(ShowImageAssetUsageWizardComponent));

					// Read after the wait, because the worker's OperationCanceledException handler
					// may already have moved the state to UserCancelled by then.
					var prevState = this.Model.CurrentState;

					// Skips the switch when the worker has already made it, so the state is not
					// set twice.
					if (this.Model.CurrentState != ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled)
					{
						await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled);

						// Wichtig, sonst wird der Zustand in der UI nicht aktualisiert.
						await InvokeAsync(StateHasChanged);
					}

					await this.coreClose(prevState);
					break;
				}

				default:
				{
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
	/// Closes with Ok only from FinishedSuccess with no processing exception; every other state
	/// gives Cancel. For example, closing from FinishedResults with three found items yields
	/// Cancel.
	/// </summary>
	private async Task coreClose(ShowImageAssetUsageWizardComponentStateMachineState state)
	{
		didOkOrCancel = true;
		await this.BlazoredModal.CloseAsync(state != ShowImageAssetUsageWizardComponentStateMachineState.FinishedSuccess
				|| Model.ProcessingException != null ? ModalResult.Cancel(Model.Result) : ModalResult.Ok(Model.Result));
	}

	/// <summary>
	/// Used by the popup's Closing handler and by disposal, and acts only while Processing. It
	/// cancels the search, waits for the worker's event, and then switches to UserCancelled on the
	/// dispatcher, where updateUi may call WizardCancel to close the modal.
	/// </summary>
	private async Task checkStopActivationBackgroundWorker()
	{
		// If the worker is still running (or about to already), ask it to quit and wait until it exits.
		if (Model.CurrentState == ShowImageAssetUsageWizardComponentStateMachineState.Processing)
		{
			await this.showCancellationRequestedAsync();

			await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(_waitUntilCancelledHandle, nameof(ShowImageAssetUsageWizardComponent));

			//// https://learn.microsoft.com/en-us/aspnet/core/blazor/components/externalcontent?view=aspnetcore-9.0#locking-and-latching
			await InvokeAsync(async () =>
			{
				await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled);
			});
		}
	}

	/// <summary>
	/// Sets the flag first so that the following updateUi disables the cancel button and shows the
	/// cancelling caption. It then updates the progress page, trips the token, and re-renders on
	/// the dispatcher.
	/// </summary>
	private async Task showCancellationRequestedAsync()
	{
		this._isCancelling = true;

		if (this.progressPage != null)
			await this.progressPage.SetProgressTextAsync(CancellingProgressText);
		await _wantCancel.CancelAsync();

		// Wichtig, sonst wird der Zustand in der UI nicht aktualisiert.
		await this.InvokeAsync(async () =>
		{
			await this.updateUi();
			this.StateHasChanged();
		});
	}

	/// <summary>
	/// Picks the finished page. An exception takes precedence over any found items, an empty list
	/// leads to FinishedSuccess, and any items lead to FinishedResults; for example, zero items
	/// with no error gives FinishedSuccess. A state already set to UserCancelled stops here.
	/// </summary>
	private async Task doHandleAfterProcessing()
	{
		await this.updateUi();

		if (Model.CurrentState == ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled)
			return;

		if (Model.ProcessingException != null)
		{
			await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.FinishedError);
		}
		else if (Model.FoundItems.Any())
		{
			await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.FinishedResults);
		}
		else
		{
			await this.changeStateMachineTo(ShowImageAssetUsageWizardComponentStateMachineState.FinishedSuccess);
		}
	}

	/// <summary>
	/// Eventhandler der aufgerufen wird, wenn das Popup geschlossen wird.
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	private async Task OnPopupClosing(PopupClosingEventArgs e)
	{
		// For a close not started through the API while the search is running, the close is vetoed
		// and cancellation runs fire-and-forget, so this handler returns at once. API closes and
		// closes in other states go through unchanged.
		LogAndTraceHelper.LogInfo("ShowImageAssetUsageWizardComponent.OnPopupClosing");

		if (e.CloseReason != PopupCloseReason.ApiCall)
		{
			if (Model.CurrentState == ShowImageAssetUsageWizardComponentStateMachineState.Processing)
			{
				e.Cancel = true;

				// Cancel step processing.
				BlazorFireAndForgetTaskRunner.Run(nameof(ShowImageAssetUsageWizardComponent) + "." + nameof(checkStopActivationBackgroundWorker),
						async (_) => await this.checkStopActivationBackgroundWorker());
			}
		}

		await Task.CompletedTask;
	}

	private async Task safeCheckStopActivationBackgroundWorker()
	{
		// Holding the flag makes the WizardCancel call that updateUi triggers for UserCancelled
		// return immediately, which leaves the closing to DisposeAsync's own coreClose call.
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
	/// Dispose our component in an async way.
	/// </summary>
	/// <returns></returns>
	public async ValueTask DisposeAsync()
	{
		// Runs only when the modal was not closed by this component. It stops a running search and
		// then closes as cancelled.
		if (!didOkOrCancel)
		{
			await this.safeCheckStopActivationBackgroundWorker();
			await coreClose(ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled);
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The popup is always visible and cannot be closed by an outside click. Its Closing and
		// Closed callbacks route user closes into the cancellation logic above. The sequence
		// numbers are fixed constants that the renderer uses for diffing.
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
		builder.AddComponentParameter(15, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, this.OnPopupClosing));
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, this.OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header =>
		{
			header.AddMarkupContent(18, "\r\n\t\tWo wird das Bild verwendet?\r\n\t");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "class", "h-100");

			// Renders exactly one child page for the current state and captures its reference.
			// UserCancelled renders an empty container, and an unknown state throws during
			// rendering.
			switch (this.Model.CurrentState)
			{
				case ShowImageAssetUsageWizardComponentStateMachineState.WelcomePage:
				{
					body.OpenComponent<ShowImageAssetUsageWizardWelcomeComponent>(22);
					body.AddComponentParameter(23, "Model", this.Model);
					body.AddComponentParameter(24, "NeedUpdateUi", EventCallback.Factory.Create(this, this.OnNeedUpdateUi));
					body.AddComponentReferenceCapture(25, component => this.welcomePage = (ShowImageAssetUsageWizardWelcomeComponent)component);
					body.CloseComponent();
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.Processing:
				{
					body.OpenComponent<ShowImageAssetUsageWizardProgressComponent>(26);
					body.AddComponentParameter(27, "Model", this.Model);
					body.AddComponentParameter(28, "NeedUpdateUi", EventCallback.Factory.Create(this, this.OnNeedUpdateUi));
					body.AddComponentReferenceCapture(29, component => this.progressPage = (ShowImageAssetUsageWizardProgressComponent)component);
					body.CloseComponent();
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedResults:
				{
					body.OpenComponent<ShowImageAssetUsageWizardFinishedResultsComponent>(30);
					body.AddComponentParameter(31, "Model", this.Model);
					body.AddComponentParameter(32, "NeedUpdateUi", EventCallback.Factory.Create(this, this.OnNeedUpdateUi));
					body.AddComponentParameter(33, "WantGoTo", EventCallback.Factory.Create(this, this.OnWantGoTo));
					body.AddComponentReferenceCapture(34, component => this.finishedResultsPage = (ShowImageAssetUsageWizardFinishedResultsComponent)component);
					body.CloseComponent();
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedSuccess:
				{
					body.OpenComponent<ShowImageAssetUsageWizardFinishedSuccessComponent>(35);
					body.AddComponentParameter(36, "Model", this.Model);
					body.AddComponentParameter(37, "NeedUpdateUi", EventCallback.Factory.Create(this, this.OnNeedUpdateUi));
					body.AddComponentReferenceCapture(38, component => this.finishedSuccessPage = (ShowImageAssetUsageWizardFinishedSuccessComponent)component);
					body.CloseComponent();
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.FinishedError:
				{
					body.OpenComponent<ShowImageAssetUsageWizardFinishedErrorComponent>(39);
					body.AddComponentParameter(40, "Model", this.Model);
					body.AddComponentParameter(41, "NeedUpdateUi", EventCallback.Factory.Create(this, this.OnNeedUpdateUi));
					body.AddComponentReferenceCapture(42, component => this.finishedErrorPage = (ShowImageAssetUsageWizardFinishedErrorComponent)component);
					body.CloseComponent();
					break;
				}

				case ShowImageAssetUsageWizardComponentStateMachineState.UserCancelled:
					break;

				default:
					throw new Exception($"Unknown wizard state: '{this.Model.CurrentState}'.");
			}

			body.CloseElement();
		}));

		builder.AddAttribute(43, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => footer =>
		{
			// The footer reads the fields updateUi computed. Invisible buttons are left out, and
			// visible ones get a disabled attribute from their enabled flag.
			if (this.previousButtonVisible)
			{
				footer.OpenElement(44, "button");
				footer.AddAttribute(45, "type", "button");
				footer.AddAttribute(46, "class", "btn btn-primary zp-btn-wizard");
				footer.AddAttribute(47, "disabled", !this.previousButtonEnabled);
				footer.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.WizardGotoPrev));
				footer.AddMarkupContent(49, "<i class=\"bi bi-chevron-left\"></i> Zurück\r\n\t\t\t");
				footer.CloseElement();
			}

			if (this.nextButtonVisible)
			{
				footer.OpenElement(50, "button");
				footer.AddAttribute(51, "type", "button");
				footer.AddAttribute(52, "class", "btn btn-primary zp-btn-wizard");
				footer.AddAttribute(53, "disabled", !this.nextButtonEnabled);
				footer.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.WizardGotoNext));
				footer.AddContent(55, this.nextButtonText);
				footer.AddMarkupContent(56, " <i class=\"bi bi-chevron-right\"></i>");
				footer.CloseElement();
			}

			if (this.cancelButtonVisible)
			{
				footer.OpenElement(57, "button");
				footer.AddAttribute(58, "type", "button");
				footer.AddAttribute(59, "class", "btn btn-secondary");
				footer.AddAttribute(60, "disabled", !this.cancelButtonEnabled);
				// The cancel button routes to WizardCancel, which during Processing waits for the
				// worker to finish before the modal closes.
				footer.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.WizardCancel));
				footer.AddContent(62, this.cancelButtonText);
				footer.CloseElement();
			}
		}));

		builder.CloseComponent();
	}
}
