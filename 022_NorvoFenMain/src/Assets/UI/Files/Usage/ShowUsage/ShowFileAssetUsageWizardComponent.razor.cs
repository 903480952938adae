/*
 * Runs a modal wizard that searches the project for every place where one file asset, given by
 * FileAssetId, is used, and lists the hits with a way to jump to one. The first render moves the
 * state machine to Processing, which runs the search on a pool thread while the UI thread awaits
 * it. The state machine then moves to a results, empty-result or error page, depending on what the
 * search left in the shared Model. Model.CurrentState drives both the page drawn in
 * BuildRenderTree and the button flags that updateUi sets for the footer. The cancel button, popup
 * close and disposal share one cancellation token and one wait handle, so a running search is
 * stopped and awaited before the modal closes. didOkOrCancel records that the modal was already
 * closed.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage;

/// <summary>
/// Implements IAsyncDisposable so that a disposal without a prior close still stops a running
/// search and closes the modal with a Cancel result.
/// </summary>
public sealed class ShowFileAssetUsageWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
    #region Felder

    /// <summary>
    /// Used both as the disabled cancel button label and as the progress page text once a cancel is
    /// requested, so the two always match.
    /// </summary>
    private const string CancellingProgressText = "Wird abgebrochen…";
    private readonly ShowFileAssetUsageWizardComponentModel Model = new();
    /// <summary>
    /// One token source for the component's whole lifetime, and once cancelled it stays cancelled.
    /// The background search reads it through the Cancelable callback, and startProcessing checks
    /// it to decide whether to skip the result handling.
    /// </summary>
    private readonly CancellationTokenSource _wantCancel = new();
    /// <summary>
    /// Reset when a search starts and set in startProcessing's finally, whether the search ended
    /// normally, failed or was cancelled. The cancel paths hand it to the wait helper before they
    /// close.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);
    /// <summary>
    /// Carries the go-to target chosen on the results page back to the caller. OnWantGoTo fills it
    /// and passes it as the data of SafeCancelAsync.
    /// </summary>
    private readonly ShowFileAssetUsageWizardComponentResult modalResult = new();
    private string nextButtonText = "Weiter";
    private string cancelButtonText = "Abbrechen";
    /// <summary>
    /// Set once this component has closed the modal, so OnPopupClosed and DisposeAsync do not start
    /// a second cancel or close.
    /// </summary>
    private bool didOkOrCancel;
    /// <summary>
    /// Filled by the component reference captures in BuildRenderTree, and only the reference for
    /// the page currently drawn is live. Of these, only progressPage is read, by
    /// showCancellationRequestedAsync.
    /// </summary>
    private ShowFileAssetUsageWizardWelcomeComponent welcomePage = null!;
    private ShowFileAssetUsageWizardProgressComponent progressPage = null!;
    private ShowFileAssetUsageWizardFinishedResultsComponent finishedResultsPage = null!;
    private ShowFileAssetUsageWizardFinishedSuccessComponent finishedSuccessPage = null!;
    private ShowFileAssetUsageWizardFinishedErrorComponent finishedErrorPage = null!;
    /// <summary>
    /// Button flags read by the footer template. updateUi rebuilds them from the current state on
    /// each effective call.
    /// </summary>
    private bool previousButtonVisible;
    private bool nextButtonVisible;
    private bool cancelButtonVisible;
    private bool previousButtonEnabled;
    private bool nextButtonEnabled;
    private bool cancelButtonEnabled;
    /// <summary>
    /// Re-entry guard, needed because the UserCancelled branch of updateUi calls WizardCancel,
    /// which can change the state and so call updateUi again.
    /// </summary>
    private bool _insideUpdateUi;
    /// <summary>
    /// False until fillData runs from OnParametersSetAsync. While it is false, updateUi leaves the
    /// button flags untouched.
    /// </summary>
    private bool _dataFilled;
    /// <summary>
    /// Re-entry guard for WizardCancel. safeCheckStopActivationBackgroundWorker also sets it, so
    /// that the change to UserCancelled during disposal does not close the modal from inside
    /// updateUi.
    /// </summary>
    private bool _insideClosingHandler;
    /// <summary>
    /// Set when a cancel is requested and not cleared in this class. While it is true, the
    /// Processing state shows the cancel button disabled with CancellingProgressText.
    /// </summary>
    private bool _isCancelling;

    #endregion

    #region Parameter

    /// <summary>
    /// Looked up in the project's asset manager when a search starts. An unknown ID ends on the
    /// error page with a not-found message.
    /// </summary>
    [Parameter] public int FileAssetId { get; set; }

    #endregion

    #region Cascading

    [Inject] private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// Every close path goes through this modal instance: the close is Ok only for FinishedSuccess
    /// without a stored exception, and Cancel otherwise.
    /// </summary>
    [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;

    #endregion

    #region UI

    /// <summary>
    /// Makes every button visible and enabled with the default labels, so each state in updateUi
    /// only lists what differs from this baseline.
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
    /// Recomputes the footer flags from Model.CurrentState but does not render; callers follow it
    /// with StateHasChanged. For example, in Processing after a cancel request, previous and next
    /// are hidden and cancel is shown disabled with the cancelling text.
    /// </summary>
    private async Task updateUi()
    {
        if(!_dataFilled) {return;}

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
                case ShowFileAssetUsageWizardComponentStateMachineState.WelcomePage:
                    previousButtonVisible = false;
                    nextButtonEnabled = true;
                    break;
                case ShowFileAssetUsageWizardComponentStateMachineState.Processing:
                    nextButtonVisible = false;
                    previousButtonVisible = false;
                    cancelButtonVisible = true;
                    cancelButtonEnabled = !_isCancelling;
                    cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";
                    break;
                case ShowFileAssetUsageWizardComponentStateMachineState.FinishedResults:
                    previousButtonVisible = true;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";

                    break;
                case ShowFileAssetUsageWizardComponentStateMachineState.FinishedSuccess:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";

                    break;
                case ShowFileAssetUsageWizardComponentStateMachineState.FinishedError:
                    nextButtonVisible = false;

                    break;
                // Reaching UserCancelled closes the modal from here. WizardCancel sees a state
                // other than Processing and calls coreClose, unless a closing handler is already
                // running, in which case the guard makes it return.
                case ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled:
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

    /// <summary>
    /// Runs before OnParametersSetAsync, so _dataFilled is still false here and this updateUi call
    /// returns without changing anything.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        await updateUi();
    }

    /// <summary>
    /// The button flags are first computed here: fillData marks the data as filled, then updateUi
    /// applies the current state and a render is queued.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        await fillData();
        await updateUi();
        await InvokeAsync(StateHasChanged);
    }

    private async Task OnNeedUpdateUi()
    {
        await updateUi();
    }

    /// <summary>
    /// Invoked by the results page, and does nothing while no row is selected. The row's IDs are
    /// copied into modalResult, and the go-to request then reaches the caller as the data of a
    /// cancel close.
    /// </summary>
    private async Task OnWantGoTo()
    {
        if (Model.SelectedItem is null) { return; }

        modalResult.WantGoto = true;
        modalResult.PageID = Model.SelectedItem.PageId;
        modalResult.ArticleID = Model.SelectedItem.ArticleId;
        modalResult.AttributeID = Model.SelectedItem.AttributeId;
        modalResult.AttributeName = Model.SelectedItem.AttributeName;

        await HidePopupCancel();
    }

    #endregion

    #region Data

    /// <summary>
    /// Only flips _dataFilled the first time; every later call from OnParametersSetAsync returns at
    /// once.
    /// </summary>
    private async Task fillData()
    {
        if (_dataFilled)
        {
            return;
        }

        _dataFilled = true;

        await Task.CompletedTask;
    }

    /// <summary>
    /// The search starts only after the first render, so the popup and progress page are already on
    /// screen and progressPage can be captured. The await here lasts for the whole search.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.Processing);
        }
    }

    /// <summary>
    /// Order matters here. The state is stored, the buttons are recomputed and a render is queued
    /// before a search starts, so the progress page exists while the search runs. Only an actual
    /// change into Processing starts a search; setting the same state again just refreshes the UI.
    /// Afterwards the UI is refreshed again, because doHandleAfterProcessing may have moved the
    /// state in between.
    /// </summary>
    private async Task changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState newState)
    {
        var oldState = Model.CurrentState;
        Model.CurrentState = newState;
        await updateUi();
        await InvokeAsync(StateHasChanged);

        if (newState != oldState)
        {
            if (newState == ShowFileAssetUsageWizardComponentStateMachineState.Processing)
            {
                await startProcessing();
                await updateUi();
                await InvokeAsync(StateHasChanged);
            }
        }
    }

    #endregion

    #region Aktions

    /// <summary>
    /// Awaits the search on a pool thread, then picks the end page. If cancellation was requested
    /// by then, the result handling is skipped and the cancel path that asked for it decides the
    /// state. The finally block sets the handle on every exit, so a waiting cancel path is
    /// released.
    /// </summary>
    private async Task startProcessing()
    {
        var ct = _wantCancel.Token;
        _waitUntilCancelledHandle.Reset();
        try
        {
            // Passing ct to Task.Run means a token cancelled before the work starts makes this
            // await throw OperationCanceledException, which the filtered catch below absorbs.
            await Task.Run(async () => await startProcessingInternal(ct), ct);
            if (_wantCancel.IsCancellationRequested)
            {
                return;
            }

            // A failure recorded by the worker is logged on this side before the error page is
            // chosen.
            if (Model.ProcessingException is not null)
            {
                LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Suchen nach Verwendungen eines File-Assets.");
            }

            await doHandleAfterProcessing();
        }
        catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
        {
            // Abbruch-Exception kann hier auftreten, wenn die Cancelling-Phase im Hintergrundthread mit einer Exception endet. Wir ignorieren sie hier.
        }
        finally
        {
            _waitUntilCancelledHandle.Set();
        }
    }
    /// <summary>
    /// Runs on the pool thread and reports through the shared Model instead of a return value. It
    /// catches every exception and records it, so the UI thread only sees state.
    /// </summary>
    private async Task startProcessingInternal(CancellationToken ct)
    {
        // Applies the host culture on this pool thread before any work runs here.
        MainHost.Instance.ApplyCulture();
        try
        {
            ct.ThrowIfCancellationRequested();
            // Clears the selection and the previous error, so a second search started from the
            // welcome page does not inherit them.
            Model.SelectedItem = null;
            Model.ProcessingException = null;

            var project = MainHost.Instance.Project;
            // The usage search takes a list, so the single asset is wrapped in one. An unknown ID
            // throws here and lands in the general catch below, which leads to the error page with
            // that message.
            var fileAssets = new List<RuntimeBusinessLogic.Webbing.Assets.Files.WebFileAsset>
            {
                project.AssetManager.GetFileAssetByID(FileAssetId)
                ?? throw new Exception($"Datei mit ID {FileAssetId} nicht gefunden.")
            };

            // The Cancelable callback reads _wantCancel, the source of ct, and answers Abort once
            // a cancel has been requested and NoAbort before that. The progress callback discards
            // every report.
            var usages = RuntimeBusinessLogic.Webbing.Assets.Files.Usages.FileAssetUsageDeterminationController.GetUsages(
                fileAssets,
                new Zeta.VoyagerLibrary.Core.Common.IO.Cancelable(_ =>
                    _wantCancel.IsCancellationRequested
                        ? Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.Abort
                        : Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.NoAbort),
                _ => { },
                false);

            // Maps each usage to a row; a row allows jumping if the usage says so or if its
            // attribute ID is positive. Example: CanGoto() false with AttributeID 7 still gives
            // CanGoto true, while CanGoto() false with AttributeID 0 gives false.
            var foundItems = usages.Select(r => new ShowFileAssetUsageResultItemViewModel
            {
                PageId = r.PageID,
                ArticleId = r.ArticleID,
                AttributeId = r.AttributeID,
                AttributeName = r.AttributeName,
                CanGoto = r.CanGoto() || r.AttributeID > 0,
                UIName = r.GetUIName()
            }).ToList();

            // The model receives the list only once it is complete, after ToList has run.
            Model.FoundItems = foundItems;
        }
        catch (OperationCanceledException)
        {
            // The state change is dispatched to the renderer's thread. doHandleAfterProcessing then
            // sees UserCancelled and leaves the state alone.
            await InvokeAsync(async () => { await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled); });
            return;
        }
        catch (Exception ex)
        {
            // Any other failure is recorded rather than rethrown. ProcessingException makes
            // doHandleAfterProcessing choose FinishedError, and the message is kept in ErrorText.
            LogAndTraceHelper.LogError(ex, "Fehler beim Suchen nach Verwendungen eines File-Assets.");
            Model.ProcessingException = ex;
            Model.ErrorTitle = null;
            Model.ErrorText = ex.GetMessageIntelligent();
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Marks the close before calling SafeCancelAsync with modalResult, so the popup's Closed event
    /// does not also run WizardCancel.
    /// </summary>
    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        
        await BlazoredModal.SafeCancelAsync(modalResult);
    }

    /// <summary>
    /// Handles closes not started by this component: if none of its own paths closed the modal, the
    /// wizard is cancelled, which also stops a running search.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (didOkOrCancel == false)
        {
            await WizardCancel();
        }
    }

    #endregion

    #region StateMachine

    /// <summary>
    /// Back is shown only on the results and error pages, and both return to the welcome page.
    /// Processing, FinishedSuccess and UserCancelled throw because updateUi hides the button in
    /// those states.
    /// </summary>
    private async Task WizardGotoPrev()
    {
        switch (Model.CurrentState)
        {
            case ShowFileAssetUsageWizardComponentStateMachineState.WelcomePage:
                break;
            case ShowFileAssetUsageWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case ShowFileAssetUsageWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case ShowFileAssetUsageWizardComponentStateMachineState.FinishedError:
                await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.WelcomePage);
                break;
            case ShowFileAssetUsageWizardComponentStateMachineState.FinishedResults:
                await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.WelcomePage);
                break;
            case ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Next is shown only on the welcome page, where it starts a search. UserCancelled is ignored
    /// and every other state throws.
    /// </summary>
    private async Task WizardGotoNext()
    {
        switch (Model.CurrentState)
        {
            case ShowFileAssetUsageWizardComponentStateMachineState.WelcomePage:
                await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.Processing);
                break;
            case ShowFileAssetUsageWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case ShowFileAssetUsageWizardComponentStateMachineState.FinishedResults:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case ShowFileAssetUsageWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case ShowFileAssetUsageWizardComponentStateMachineState.FinishedError:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Cancel button handler and shared close path. Outside Processing it closes at once with the
    /// current state. During Processing it requests cancellation, waits on the handle, moves to
    /// UserCancelled and then closes.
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
            if (Model.CurrentState != ShowFileAssetUsageWizardComponentStateMachineState.Processing)
            {
                await coreClose(Model.CurrentState);
                return;
            }

            switch (Model.CurrentState)
            {
                case ShowFileAssetUsageWizardComponentStateMachineState.Processing:
                    await showCancellationRequestedAsync();

                    await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
                        _waitUntilCancelledHandle,
                        nameof(ShowFileAssetUsageWizardComponent));

                    // Read after the wait, so it holds the state the search left behind, and the
                    // close result is based on it rather than on UserCancelled. Example: a search
                    // stopped by the cancel leaves Processing, which coreClose turns into a Cancel
                    // close.
                    var prevState = Model.CurrentState;
                    if (Model.CurrentState != ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled)
                    {
                        // This change runs updateUi, whose call to WizardCancel returns at once
                        // because _insideClosingHandler is set, so the modal is closed only by
                        // coreClose below.
                        await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled);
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
    /// Marks the modal as closed and closes it. Only FinishedSuccess with no stored exception
    /// yields Ok; every other state closes as Cancel, and both results carry Model.Result.
    /// </summary>
    private async Task coreClose(ShowFileAssetUsageWizardComponentStateMachineState state)
    {
        didOkOrCancel = true;
        switch (state)
        {
            case ShowFileAssetUsageWizardComponentStateMachineState.FinishedSuccess:
                if (Model.ProcessingException is not null)
                {
                    await BlazoredModal.CloseAsync(ModalResult.Cancel(Model.Result));
                }
                else
                {
                    await BlazoredModal.CloseAsync(ModalResult.Ok(Model.Result));
                }

                break;
            default:
                await BlazoredModal.CloseAsync(ModalResult.Cancel(Model.Result));
                break;
        }
    }

    /// <summary>
    /// Used when the popup closes or the component is disposed during a search, and it does nothing
    /// outside Processing. It requests cancellation, waits on the handle, then moves to
    /// UserCancelled on the renderer's thread. That state change makes updateUi call WizardCancel,
    /// which closes the modal unless _insideClosingHandler is already set.
    /// </summary>
    private async Task checkStopActivationBackgroundWorker()
    {
        if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.Processing)
        {
            await showCancellationRequestedAsync();

            await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
                _waitUntilCancelledHandle,
                nameof(ShowFileAssetUsageWizardComponent));

            await InvokeAsync(async () => { await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled); });
        }
    }

    /// <summary>
    /// The flag and progress text are set first, then the token is cancelled, then the buttons are
    /// refreshed on the renderer's thread, so the cancelling state shows while the worker winds
    /// down. progressPage is null if the progress page was never captured.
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
    /// Leaves a UserCancelled state as it is; otherwise an exception gives FinishedError, a
    /// non-empty list gives FinishedResults and an empty list gives FinishedSuccess. Example: two
    /// hits open the results page, and zero hits open the success page.
    /// </summary>
    private async Task doHandleAfterProcessing()
    {
        await updateUi();
        if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled)
        {
            return;
        }

        if (Model.ProcessingException is not null)
        {
            await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.FinishedError);
        }
        else
        {
            if (Model.FoundItems.Any())
            {
                await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.FinishedResults);
            }
            else
            {
                await changeStateMachineTo(ShowFileAssetUsageWizardComponentStateMachineState.FinishedSuccess);
            }
        }
    }

    #endregion

    #region Cancel-Support

    /// <summary>
    /// A close with any reason other than None is vetoed while a search runs. The stop is handed to
    /// a detached task that closes the modal once the worker has ended. In every other state the
    /// close goes ahead, and OnPopupClosed handles it.
    /// </summary>
    private async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        LogAndTraceHelper.LogInfo("ShowFileAssetUsageWizardComponent.OnPopupClosing");
        if (e.CloseReason != PopupCloseReason.None)
        {
            if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.Processing)
            {
                e.Cancel = true;

                // Runs detached so that this handler returns at once with the veto instead of
                // waiting for the search to end.
                BlazorFireAndForgetTaskRunner.Run(
                    $"{nameof(ShowFileAssetUsageWizardComponent)}.checkStopActivationBackgroundWorker",
                    async _ => { await checkStopActivationBackgroundWorker(); });

                return;
            }
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Runs the stop with _insideClosingHandler set, so the UserCancelled change inside it does not
    /// close the modal through WizardCancel. DisposeAsync closes the modal itself right after.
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
    /// If the component goes away without having closed the modal, a running search is stopped and
    /// awaited first, and then the modal is closed with a Cancel result.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (didOkOrCancel == false)
        {
            await safeCheckStopActivationBackgroundWorker();
            await coreClose(ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled);
        }
    }
    #endregion

    #region Rendering

    /// <summary>
    /// Builds the popup by hand with three templates. Blazor's diffing pairs frames by sequence
    /// number, so each number must stay fixed to its source position. Each template uses its own
    /// block of numbers, interleaved with those of the outer component.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        RenderFragment<IPopupElementInfo> headerTemplate = _ => header =>
        {
            header.AddMarkupContent(18, "Wo wird die Datei verwendet?");
        };

        // Draws one page component for the current state, each bound to the shared Model and
        // OnNeedUpdateUi. UserCancelled draws an empty container while the modal closes, and any
        // state not handled here throws.
        RenderFragment<IPopupElementInfo> bodyTemplate = _ => body =>
        {
            body.OpenElement(20, "div");
            body.AddAttribute(21, "class", "h-100");

            if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.WelcomePage)
            {
                body.OpenComponent<ShowFileAssetUsageWizardWelcomeComponent>(22);
                body.AddComponentParameter(23, "Model", Model);
                body.AddComponentParameter(24, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                body.AddComponentReferenceCapture(25, value => welcomePage = (ShowFileAssetUsageWizardWelcomeComponent)value);
                body.CloseComponent();
            }
            else if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.Processing)
            {
                body.OpenComponent<ShowFileAssetUsageWizardProgressComponent>(26);
                body.AddComponentParameter(27, "Model", Model);
                body.AddComponentParameter(28, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                body.AddComponentReferenceCapture(29, value => progressPage = (ShowFileAssetUsageWizardProgressComponent)value);
                body.CloseComponent();
            }
            else if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.FinishedResults)
            {
                body.OpenComponent<ShowFileAssetUsageWizardFinishedResultsComponent>(30);
                body.AddComponentParameter(31, "Model", Model);
                body.AddComponentParameter(32, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                // Only the results page gets WantGoTo, which closes the modal with the selected
                // row as the go-to target.
                body.AddComponentParameter(33, "WantGoTo", EventCallback.Factory.Create(this, OnWantGoTo));
                body.AddComponentReferenceCapture(34, value => finishedResultsPage = (ShowFileAssetUsageWizardFinishedResultsComponent)value);
                body.CloseComponent();
            }
            else if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.FinishedSuccess)
            {
                body.OpenComponent<ShowFileAssetUsageWizardFinishedSuccessComponent>(35);
                body.AddComponentParameter(36, "Model", Model);
                body.AddComponentParameter(37, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                body.AddComponentReferenceCapture(38, value => finishedSuccessPage = (ShowFileAssetUsageWizardFinishedSuccessComponent)value);
                body.CloseComponent();
            }
            else if (Model.CurrentState == ShowFileAssetUsageWizardComponentStateMachineState.FinishedError)
            {
                body.OpenComponent<ShowFileAssetUsageWizardFinishedErrorComponent>(39);
                body.AddComponentParameter(40, "Model", Model);
                body.AddComponentParameter(41, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                body.AddComponentReferenceCapture(42, value => finishedErrorPage = (ShowFileAssetUsageWizardFinishedErrorComponent)value);
                body.CloseComponent();
            }
            else if (Model.CurrentState != ShowFileAssetUsageWizardComponentStateMachineState.UserCancelled)
            {
                throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
            }

            body.CloseElement();
        };

        // Buttons come from the flags updateUi computed; a hidden button is left out of the markup
        // entirely rather than hidden by styling.
        RenderFragment<IPopupElementInfo> footerTemplate = _ => footer =>
        {
            if (previousButtonVisible)
            {
                footer.OpenElement(44, "button");
                footer.AddAttribute(45, "type", "button");
                footer.AddAttribute(46, "class", "btn btn-primary zp-btn-wizard");
                footer.AddAttribute(47, "disabled", !previousButtonEnabled);
                footer.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoPrev));
                footer.AddMarkupContent(49, "<i class=\"bi bi-chevron-left\"></i> Zurück");
                footer.CloseElement();
            }

            if (nextButtonVisible)
            {
                footer.OpenElement(50, "button");
                footer.AddAttribute(51, "type", "button");
                footer.AddAttribute(52, "class", "btn btn-primary zp-btn-wizard");
                footer.AddAttribute(53, "disabled", !nextButtonEnabled);
                footer.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoNext));
                footer.AddContent(55, nextButtonText);
                footer.AddMarkupContent(56, " <i class=\"bi bi-chevron-right\"></i>");
                footer.CloseElement();
            }

            if (cancelButtonVisible)
            {
                footer.OpenElement(57, "button");
                footer.AddAttribute(58, "type", "button");
                footer.AddAttribute(59, "class", "btn btn-secondary");
                footer.AddAttribute(60, "disabled", !cancelButtonEnabled);
                // The cancel button always runs WizardCancel, so the close label on the end pages
                // closes through the same path as a cancel.
                footer.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardCancel));
                footer.AddContent(62, cancelButtonText);
                footer.CloseElement();
            }
        };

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
        // Outside clicks cannot close the wizard. The Closing and Closed handlers below route
        // every other close through the cancel logic.
        builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(15, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
        builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        builder.AddAttribute(17, "HeaderContentTemplate", headerTemplate);
        builder.AddAttribute(19, "BodyContentTemplate", bodyTemplate);
        builder.AddAttribute(43, "FooterContentTemplate", footerTemplate);
        builder.CloseComponent();
    }

    #endregion
}
