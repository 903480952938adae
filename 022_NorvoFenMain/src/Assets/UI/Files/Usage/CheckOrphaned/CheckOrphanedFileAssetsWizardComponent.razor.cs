/*
 * Runs a modal wizard that scans the current project for file assets that nothing uses, showing
 * progress and then a results, success or error page. After the first render it switches straight
 * into Processing. changeStateMachineTo stores the new state, sets the button flags through
 * updateUi, and runs the scan on a worker task when Processing is entered. The scan gathers
 * matching assets through a progress callback, maps them into view models and stores any exception
 * on the model, and doHandleAfterProcessing then picks the final page. Cancel and close paths
 * share one CancellationTokenSource and an AutoResetEvent that startProcessing sets when the
 * worker ends, so they can request cancellation, wait for that signal and then close the modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned;

public sealed partial class CheckOrphanedFileAssetsWizardComponent :
    RalvenorComponentBase,
    IAsyncDisposable
{
    /// <summary>
    /// Used as both the cancel button label and the progress page text while a cancel request is
    /// pending.
    /// </summary>
    private const string CancellingProgressText = "Wird abgebrochen…";

    /// <summary>
    /// The only cancellation source the wizard has: its token is passed to Task.Run, and the
    /// Cancelable given to the scan polls IsCancellationRequested.
    /// </summary>
    private readonly CancellationTokenSource _wantCancel = new();
    /// <summary>
    /// Reset when a scan starts and set in startProcessing's finally, so the cancel paths that wait
    /// on it resume only after the worker task and its follow-up handling have ended.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);
    private CheckOrphanedFileAssetsWizardComponentModel Model { get; } = new();
    private readonly CheckOrphanedFileAssetsWizardComponentResult modalResult = new();
    /// <summary>
    /// Set whenever this component itself starts closing the modal; OnPopupClosed and DisposeAsync
    /// check it so that such a close does not lead to a second cancel and close.
    /// </summary>
    private bool didOkOrCancel;
    [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

    private CheckOrphanedFileAssetsWizardWelcomeComponent? welcomePage = default;
    private CheckOrphanedFileAssetsWizardProgressComponent? progressPage = default;
    private CheckOrphanedFileAssetsWizardFinishedResultsComponent? finishedResultsPage = default;
    private CheckOrphanedFileAssetsWizardFinishedSuccessComponent? finishedSuccessPage = default;
    private CheckOrphanedFileAssetsWizardFinishedErrorComponent? finishedErrorPage = default;

    private bool previousButtonVisible;
    private bool nextButtonVisible;
    private bool cancelButtonVisible;

    private string nextButtonText = "Weiter";
    private string cancelButtonText = "Abbrechen";

    private bool previousButtonEnabled;
    private bool nextButtonEnabled;
    private bool cancelButtonEnabled;

    /// <summary>
    /// Re-entry guards and progress flags, all kept as plain fields with no locking.
    /// </summary>
    private bool _insideUpdateUi;
    private bool _dataFilled;
    private bool _insideClosingHandler;
    private bool _isCancelling;

    /// <summary>
    /// Baseline for every state: all three buttons visible and enabled, with their default labels;
    /// updateUi then overrides only what differs for the current state.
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

    private async Task updateUi()
    {
        // fillData sets this flag during OnParametersSetAsync, which runs after
        // OnInitializedAsync, so the call made during initialization returns here without doing
        // anything.
        if (!_dataFilled)
        {
            return;
        }

        // The UserCancelled branch awaits WizardCancel, which can change state and reach updateUi
        // again; this flag turns that nested call into a no-op.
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
                case CheckOrphanedFileAssetsWizardComponentStateMachineState.WelcomePage:
                    previousButtonVisible = false;
                    nextButtonEnabled = true;

                    break;

                case CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing:
                    nextButtonVisible = false;
                    previousButtonVisible = false;
                    cancelButtonVisible = true;
                    // While a cancel request is pending, the button is disabled and relabelled so
                    // a second request cannot be made.
                    cancelButtonEnabled = !_isCancelling;
                    cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";

                    break;

                // Previous stays available here; WizardGotoPrev takes FinishedResults back to
                // WelcomePage.
                case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedResults:
                    previousButtonVisible = true;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";

                    break;

                case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedSuccess:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";

                    break;

                // Previous keeps the visibility set by resetWizardButtons; WizardGotoPrev maps
                // FinishedError back to WelcomePage.
                case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedError:
                    nextButtonVisible = false;

                    break;

                // Entering UserCancelled hides every button and closes the wizard; if WizardCancel
                // or safeCheckStopActivationBackgroundWorker caused this state,
                // _insideClosingHandler makes this call return at once.
                case CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    cancelButtonVisible = false;

                    await WizardCancel();

                    break;

                // Any state with no case above throws, so a new enum value has to be handled here.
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

        await updateUi();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Only the first call marks the data as filled; later parameter sets just refresh the UI.
        await fillData();

        await updateUi();
        await InvokeAsync(StateHasChanged);
    }

    private async Task OnNeedUpdateUi()
    {
        await updateUi();
    }

    /// <summary>
    /// Holds no data of its own; it only flips the flag that lets updateUi run.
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

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Processing starts right after the first render, so the welcome page is skipped when the
        // wizard opens.
        if (firstRender)
        {
            await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing);
        }
    }

    [Inject] private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// The state is assigned and rendered before any work begins, so the user sees the new page
    /// first. Work runs only on a real change into Processing; for example, WelcomePage to
    /// Processing awaits the whole scan and then refreshes again, while Processing to Processing
    /// only refreshes.
    /// </summary>
    private async Task changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState newState)
    {
        var oldState = Model.CurrentState;
        Model.CurrentState = newState;

        await updateUi();
        await InvokeAsync(StateHasChanged);

        if (newState != oldState)
        {
            switch (newState)
            {
                case CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing:
                    await startProcessing();
                    await updateUi();
                    await InvokeAsync(StateHasChanged);
                    break;
            }
        }
    }


    private async Task startProcessing()
    {
        var ct = _wantCancel.Token;

        // Clears any earlier signal, so a waiter cannot go past before this run has finished.
        _waitUntilCancelledHandle.Reset();

        try
        {
            // If the token is already cancelled, Task.Run throws OperationCanceledException
            // without running the scan; the filtered catch below absorbs it.
            await Task.Run(() => startProcessingInternal(ct), ct);

            // After a cancel request the result pages are skipped; the cancel path decides the
            // state and closes the modal.
            if (_wantCancel.IsCancellationRequested)
            {
                return;
            }

            if (Model.ProcessingException != null)
            {
                LogAndTraceHelper.LogError(
                    Model.ProcessingException,
                    "Fehler beim Prüfen Suchen nach nicht verwendten Datei-Assets.");
            }

            // Moves on to the error, results or success page based on what the worker stored in
            // the model.
            await doHandleAfterProcessing();
        }
        catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
        {
            // ignore
        }
        finally
        {
            // Runs on every exit path, including errors from doHandleAfterProcessing, so
            // WizardCancel and checkStopActivationBackgroundWorker are never left waiting on this
            // run.
            _waitUntilCancelledHandle.Set();
        }
    }

    private async Task startProcessingInternal(CancellationToken ct)
    {
        // Runs on the worker thread before any resource string is formatted for progress text.
        MainHost.Instance.ApplyCulture();

        try
        {
            ct.ThrowIfCancellationRequested();
            // Clears the selection and any earlier error so that a new run starts clean.
            Model.SelectedItem = null;
            Model.ProcessingException = null;

            // Filled only from the progress callback: each report that carries a MatchAsset adds
            // one asset.
            List<NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.WebFileAsset> results = new List<RuntimeBusinessLogic.Webbing.Assets.Files.WebFileAsset>();

            // The scan runs synchronously on this worker thread. The Cancelable reports
            // UserCancellationRequest as soon as _wantCancel is cancelled, and the callback
            // receives both progress reports and matches.
            FileAssetUsageDeterminationController.CheckForOrphans(
                MainHost.Instance.Project,
                new Cancelable(
                    l => _wantCancel.IsCancellationRequested
                        ? CancelMode.UserCancellationRequest
                        : CancelMode.NoCancel),
                obj =>
                {
                    // Progress text is posted to the renderer without awaiting the discarded task,
                    // so UI updates never hold up the scan.
                    if (obj.ProgressAsset is not null)
                    {
                        var progressText = string.Format(
                            Resources.Str_UIAssets_FileIsBeingChecked,
                            obj.ProgressAsset.Name);

                        _ = InvokeAsync(async () =>
                        {
                            // The progress page reference may not be set, so the update is skipped
                            // when it is null.
                            if (progressPage is not null)
                            {
                                await progressPage.SetProgressTextAsync(progressText);
                            }
                        });
                    }

                    if (obj.MatchAsset is not null)
                    {
                        results.Add(obj.MatchAsset);
                    }
                });

            // Flattens each found asset into a view model for the results page; an empty list
            // later leads to FinishedSuccess.
            var newItems = results.Select(r => new CheckOrphanedFileAssetsResultItemViewModel
            {
                FileAssetId = r.ID,
                VisualPath = r.VisualPath,
                Name = r.Name,
                FileSize = r.FileSize,
                FileChangeDate = r.FileChangeDate,
                PrintableFileSize = r.PrintableFileSize,
                FormattedFileChangeDate = r.FormattedFileChangeDate
            }).ToList();

            Model.FoundItems = newItems;
        }
        catch (OperationCanceledException)
        {
            // A cancellation raised inside the scan switches to UserCancelled on the renderer
            // context, and that state's branch in updateUi closes the wizard; the return skips the
            // result mapping.
            await InvokeAsync(() => changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled));
            return;
        }
        catch (Exception exceptionCaught)
        {
            LogAndTraceHelper.LogError(
                exceptionCaught,
                "Fehler beim Prüfen Suchen nach nicht verwendten Datei-Assets.");

            // The error is stored instead of rethrown, so startProcessing finishes normally and
            // doHandleAfterProcessing routes to FinishedError; ErrorTitle is cleared and ErrorText
            // holds the message.
            Model.ProcessingException = exceptionCaught;
            Model.ErrorTitle = null;
            Model.ErrorText = exceptionCaught.GetMessageIntelligent();
        }

        await Task.CompletedTask;
    }

    // close popup without any processing and mark as [user] cancelled
    private async Task HidePopupCancel()
    {
        // Set before the modal closes, so OnPopupClosed does not start WizardCancel as well.
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync(modalResult);
    }

    // called if the popup was closed by user or programmatically
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await WizardCancel();
        }
    }

    /// <summary>
    /// Only the two finished-with-output pages can go back, and they return to WelcomePage without
    /// starting a scan; WelcomePage ignores the call, and every other state throws.
    /// </summary>
    private async Task WizardGotoPrev()
    {
        switch (Model.CurrentState)
        {
            case CheckOrphanedFileAssetsWizardComponentStateMachineState.WelcomePage:
                break;

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedError:
                await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.WelcomePage);
                break;

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedResults:
                await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.WelcomePage);
                break;

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Only WelcomePage moves forward, into Processing, which runs a new scan; UserCancelled
    /// ignores the call, and every other state throws.
    /// </summary>
    private async Task WizardGotoNext()
    {
        switch (Model.CurrentState)
        {
            case CheckOrphanedFileAssetsWizardComponentStateMachineState.WelcomePage:
                await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing);
                break;

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedResults:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedError:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled:
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Outside Processing it closes at once using the current state. During Processing it requests
    /// cancellation, waits on the handle that the worker sets, forces UserCancelled if that state
    /// is not already set, and closes with the state seen after the wait.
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
            if (Model.CurrentState != CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing)
            {
                await coreClose(Model.CurrentState);
                return;
            }

            switch (Model.CurrentState)
            {
                case CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing:
                    await showCancellationRequestedAsync();

                    await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
                        _waitUntilCancelledHandle,
                        owner: "CheckOrphanedFileAssetsWizardComponent");

                    // Captured before the forced change to UserCancelled, so coreClose receives
                    // the state the run actually ended in.
                    var prevState = Model.CurrentState;

                    if (Model.CurrentState != CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled)
                    {
                        await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled);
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
    /// The modal closes with Ok and Model.Result only for FinishedSuccess with no stored exception;
    /// every other state, including FinishedResults, closes as Cancel with the same result object.
    /// </summary>
    private async Task coreClose(CheckOrphanedFileAssetsWizardComponentStateMachineState state)
    {
        didOkOrCancel = true;

        await BlazoredModal.CloseAsync(
            state == CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedSuccess && Model.ProcessingException == null
                ? ModalResult.Ok(Model.Result)
                : ModalResult.Cancel(Model.Result));
    }

    /// <summary>
    /// After a veto in OnPopupClosing it cancels the scan, waits for the worker, and then sets
    /// UserCancelled, whose updateUi branch calls WizardCancel to close the modal.
    /// </summary>
    private async Task checkStopActivationBackgroundWorker()
    {
        if (Model.CurrentState == CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing)
        {
            await showCancellationRequestedAsync();

            await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
                _waitUntilCancelledHandle,
                owner: "CheckOrphanedFileAssetsWizardComponent");

            await InvokeAsync(async () => { await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled); });
        }
    }

    /// <summary>
    /// The flag is set first so that the refresh at the end disables and relabels the cancel
    /// button; the token is then cancelled, which the scan's Cancelable picks up on its next poll.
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
    /// A stored exception wins over found items; an empty result list means success. For example,
    /// an error with three items found still goes to FinishedError.
    /// </summary>
    private async Task doHandleAfterProcessing()
    {
        await updateUi();

        // If a cancellation has already moved the wizard to UserCancelled, the final page is not
        // chosen.
        if (Model.CurrentState == CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled)
        {
            return;
        }

        if (Model.ProcessingException is not null)
        {
            await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedError);
        }
        else if (Model.FoundItems.Any())
        {
            await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedResults);
        }
        else
        {
            await changeStateMachineTo(CheckOrphanedFileAssetsWizardComponentStateMachineState.FinishedSuccess);
        }
    }

    private async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        LogAndTraceHelper.LogInfo($"{nameof(CheckOrphanedFileAssetsWizardComponent)}.{nameof(OnPopupClosing)}");

        // A close started by the user during Processing is vetoed and turned into a background
        // cancel; a close made through an API call goes through unchanged.
        if (e.CloseReason != PopupCloseReason.ApiCall && Model.CurrentState == CheckOrphanedFileAssetsWizardComponentStateMachineState.Processing)
        {
            e.Cancel = true;

            // Runs as fire-and-forget so the closing handler returns without waiting for the scan
            // to stop.
            BlazorFireAndForgetTaskRunner.Run(
                nameof(CheckOrphanedFileAssetsWizardComponent) + "." + nameof(checkStopActivationBackgroundWorker),
                _ => checkStopActivationBackgroundWorker());
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Holds the closing guard so that the UserCancelled branch in updateUi does not call
    /// WizardCancel; the caller closes the modal itself afterwards.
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
    /// If the component goes away before it has closed the modal itself, it stops any running scan
    /// and closes the modal as Cancel with the UserCancelled state.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await safeCheckStopActivationBackgroundWorker();
            await coreClose(CheckOrphanedFileAssetsWizardComponentStateMachineState.UserCancelled);
        }
    }
}
