/*
 * Runs a link-checking wizard inside a modal popup. It moves through a state machine: welcome
 * page, a background run, then one of three finished pages, or a cancelled state. Each state
 * change goes through changeStateMachineTo, which stores the new state and calls updateUi to work
 * out the footer buttons; BuildRenderTree then draws the page for that state. The background run
 * gets its cancellation state and progress callbacks through the ILinkCheckerEnvironment members
 * at the end of the class. The cancellation token source and the wait handle are shared between
 * the run and the close/cancel paths. Every way of closing (a footer button, the header close
 * button, a go-to request or disposal) ends in either coreClose or HidePopupCancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.WorkProcessors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking;
/// <remarks>
/// MAUI and Blazor based.
/// </remarks>
public sealed partial class CheckHyperLinksWizardComponent : RalvenorComponentBase, ILinkCheckerEnvironment
{
    /// <summary>
    /// Set by coreClose and HidePopupCancel when the code itself closes the modal. OnPopupClosed
    /// and DisposeAsync check it so they do not cancel a second time.
    /// </summary>
    private bool didOkOrCancel;

    /// <summary>
    /// Captured references to the page component shown for the current state. A reference is only
    /// assigned while its state's page is in the render tree, which is why callers use ?. on them.
    /// </summary>
    private CheckHyperLinksWizardWelcomeComponent? welcomePage;
    private CheckHyperLinksWizardProgressComponent? progressPage;
    private CheckHyperLinksWizardFinishedResultsComponent? finishedResultsPage;
    private CheckHyperLinksWizardFinishedSuccessComponent? finishedSuccessPage;
    private CheckHyperLinksWizardFinishedErrorComponent? finishedErrorPage;

    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = default!;

    [Inject]
    private MainFormContext Context { get; set; } = default!;

    // --------------------------
    // Wizard buttons
    private bool previousButtonVisible;
    /// <summary>
    /// Footer button state. updateUi rewrites these fields on every call, and buildFooter reads
    /// them on the next render.
    /// </summary>
    private bool nextButtonVisible;
    private bool cancelButtonVisible;
    private bool previousButtonEnabled;
    private bool nextButtonEnabled;
    private bool cancelButtonEnabled;
    private string nextButtonText = "Weiter";
    private string cancelButtonText = "Abbrechen";

    /// <summary>
    /// Puts every button back to visible, enabled and its default caption, so that each case in
    /// updateUi only has to set what differs for its state.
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
    /// Re-entrancy guard for updateUi. The UserCancelled case calls WizardCancel, which can come
    /// back into updateUi through changeStateMachineTo; the guard makes that nested call return at
    /// once.
    /// </summary>
    private bool _insideUpdateUi;
    /// <summary>
    /// Set by fillData before anything else runs. Until then updateUi does nothing, so no buttons
    /// are worked out before the persisted settings and results are loaded.
    /// </summary>
    private bool _dataFilled;
    /// <summary>
    /// True while a cancel or close is in progress. WizardCancel returns at once when it is set, so
    /// a state change to UserCancelled made during closing does not start a second close.
    /// </summary>
    private bool _insideClosingHandler;

    /// <summary>
    /// Shared state for this component and every page component. Each page gets the same instance
    /// as its Model parameter.
    /// </summary>
    private CheckHyperLinksWizardComponentModel Model { get; } = new();

    /// <remarks>
    /// IMPORTANT: when _wantCancel.Token equals Context.IdleQueueProcessor.CancelTokenSource.Token (via passing None token), we encountered DEADLOCKS! When canceling wizard dialog, the activation wizard would not get cancelled and the whole application would hang.
    /// </remarks>
    private readonly CancellationTokenSource _wantCancel = new();

    /// <summary>
    /// Reset by startProcessing before the run starts and set in its finally block when the run
    /// ends, so the cancel paths can poll it to find out when the run has stopped. Because it is an
    /// AutoResetEvent, a successful WaitOne(0) resets it again.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

    /// <summary>
    /// Result passed to SafeCancelAsync when the user asks to jump to a found item. It carries the
    /// page and article IDs of that item.
    /// </summary>
    private readonly CheckHyperLinksWizardComponentResult modalResult = new();

    private async Task updateUi()
    {
        // Skipped until fillData has run. OnInitializedAsync calls this before
        // OnParametersSetAsync has filled the data.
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

            // Applies only the differences from the defaults set by resetWizardButtons. Any
            // unknown state throws.
            switch (Model.CurrentState)
            {
                case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
                    previousButtonVisible = false;

                    // Next is enabled only if at least one of the two check options is on. For
                    // example, with both off the user cannot start a run.
                    nextButtonEnabled = Model.CheckExternalHyperLinks || Model.CheckInternalHyperLinks;
                    break;

                case CheckHyperLinksWizardComponentStateMachineState.Processing:
                    nextButtonVisible = false;
                    previousButtonVisible = false;

                    cancelButtonVisible = true;
                    cancelButtonText = "Abbrechen";
                    break;

                case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
                    // So that the user can inspect the result listing in the same dialog
                    previousButtonVisible = true;
                    nextButtonVisible = false;

                    cancelButtonText = "Schließen";
                    break;

                case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
                    previousButtonVisible = false;
                    nextButtonVisible = false;

                    cancelButtonText = "Schließen";
                    break;

                case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
                    nextButtonVisible = false;
                    break;

                // Reaching this state through updateUi also closes the dialog. If a close is
                // already in progress, WizardCancel returns at once because _insideClosingHandler
                // is set.
                case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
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
            // Cleared in finally so that an exception thrown by WizardCancel or the default case
            // does not leave updateUi blocked for good.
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

        // fillData must run before updateUi. It sets _dataFilled, and it may already move the
        // wizard to FinishedResults.
        await fillData();
        await updateUi();

        // Needed to update output after changing parameters from outside
        await InvokeAsync(StateHasChanged);
    }

    private async Task OnNeedUpdateUi()
    {
        await updateUi();
    }

    /// <summary>
    /// Called by the results page. It does nothing if no item is selected; otherwise it closes the
    /// modal as cancelled, with modalResult holding the target IDs for the caller.
    /// </summary>
    private async Task OnWantGoTo()
    {
        if (Model.SelectedItem == null)
        {
            return;
        }

        modalResult.WantGoto = true;
        modalResult.PageID = Model.SelectedItem.PageID;
        modalResult.ArticleID = Model.SelectedItem.ArticleID;

        await HidePopupCancel();
    }

    /// <summary>
    /// Runs only once per component instance, even though OnParametersSetAsync can run many times.
    /// </summary>
    private async Task fillData()
    {
        if (_dataFilled)
        {
            return;
        }
        // Set before the state change below, because changeStateMachineTo calls updateUi, and
        // updateUi would return early if this were still false.
        _dataFilled = true;

        // Restores the two check options saved by WizardGotoNext. The current model values are
        // used as fallbacks.
        Model.CheckInternalHyperLinks = ConvertHelper.ToBoolean(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(nameof(Model.CheckInternalHyperLinks), Model.CheckInternalHyperLinks));
        Model.CheckExternalHyperLinks = ConvertHelper.ToBoolean(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(nameof(Model.CheckExternalHyperLinks), Model.CheckExternalHyperLinks));

        var project = MainHost.Instance.Project;

        LinkCheckingPersistanceData? persistedResult = new LinkCheckingPersistanceManager(project.BaseFolderPath).TryRestore(true);
        // If a completed earlier scan with at least one entry is stored for the project, the
        // wizard opens directly on the results page instead of the welcome page. Incomplete or
        // empty stored scans leave it on the welcome page.
        if (persistedResult?.LastScanResults != null)
        {
            if (persistedResult.LastScanResults.Any() && persistedResult.IsCompleted)
            {
                var itemsCalculated =
                 persistedResult.LastScanResults
                    .Select(p => ProgressInfoHelper.FillValues(p, project))
                    .ToList();

                Model.FoundItems = itemsCalculated.Select(p => p.ToViewModel()).ToList();

                if (Model.FoundItems.Any())
                {
                    await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedResults);
                }
            }
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// Stores the new state and re-renders. Only a real change into Processing starts the
    /// background run. The run is awaited here, so this call returns only after the run and the
    /// follow-up state change from doHandleAfterProcessing are done.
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

                await updateUi();
                await InvokeAsync(StateHasChanged);
            }
        }
    }

    private async Task startProcessing()
    {
        // Read once, before the run starts. _wantCancel is created only once per component, so
        // after a cancel every later read returns an already cancelled token.
        var ct = _wantCancel.Token;

        // The work runs off the UI thread. If the token is already cancelled before it starts,
        // awaiting this throws OperationCanceledException.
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

        // ProcessingException is read from the model after the run, so an error that the run
        // recorded there is logged before the result page is chosen.
        if (Model.ProcessingException != null)
        {
            LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Aktivieren.");
        }

        // Picks the finished page from what the run left in the model.
        await doHandleAfterProcessing();
    }

    /// <summary>
    /// Closes through SafeCancelAsync with the go-to data. It does not go through coreClose, so the
    /// result object is modalResult, not Model.Result.
    /// </summary>
    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync(modalResult);
    }

    /// <summary>
    /// Fires on every close of the popup. It treats a close the code did not start itself, such as
    /// the header close button, as a cancel by the user.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await WizardCancel();
        }
    }

    private async Task WizardGotoPrev()
    {
        // Previous returns to the welcome page from FinishedResults and FinishedError. It does
        // nothing on the welcome page and throws in states where updateUi hides the Previous
        // button.
        switch (Model.CurrentState)
        {
            case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
                break;
            case CheckHyperLinksWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
                await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.WelcomePage);
                break;
            case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
                await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.WelcomePage);
                break;
            case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private async Task WizardGotoNext()
    {
        switch (Model.CurrentState)
        {
            // The two check options are saved only after changeStateMachineTo returns, which is
            // after the whole run has finished.
            case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
                await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.Processing);
                Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(nameof(Model.CheckInternalHyperLinks), Model.CheckInternalHyperLinks);
                Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(nameof(Model.CheckExternalHyperLinks), Model.CheckExternalHyperLinks);
                break;
            case CheckHyperLinksWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Closes the wizard. If no run is active, it closes with the current state. During Processing
    /// it first requests cancellation and waits for the run to stop. _insideClosingHandler keeps a
    /// nested call from doing this twice.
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
            // Only Processing reaches the else branch, so inside the switch below just the
            // Processing case does work.
            if (Model.CurrentState != CheckHyperLinksWizardComponentStateMachineState.Processing)
            {
                // No background work, just close
                await coreClose(Model.CurrentState);
            }
            else
            {
                switch (Model.CurrentState)
                {
                    case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
                        _waitUntilCancelledHandle.Set();
                        break;
                    case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
                        _waitUntilCancelledHandle.Set();
                        break;
                    case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
                        _waitUntilCancelledHandle.Set();
                        break;
                    case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
                        _waitUntilCancelledHandle.Set();
                        break;
                    case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
                        _waitUntilCancelledHandle.Set();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                    case CheckHyperLinksWizardComponentStateMachineState.Processing:
                        // Sets the token that the run sees through startProcessing and through
                        // ILinkCheckerEnvironment.Cancelable.
                        await _wantCancel.CancelAsync();
                        await InvokeAsync(StateHasChanged);

                        // Polls the handle without blocking, yielding 100 ms between checks, so
                        // that continuations such as the finally in startProcessing, which sets
                        // the handle, can still run. That is at most 50 polls, about 5 seconds,
                        // after which the loop gives up and closes anyway.
                        var maxWaitTimeMS = 5000;

                        while (!_waitUntilCancelledHandle.WaitOne(0))
                        {
                            if (maxWaitTimeMS <= 0)
                            {
                                break;
                            }

                            await Task.Delay(100);
                            maxWaitTimeMS -= 100;
                        }

                        // Taken after the wait. By then the ended run may already have moved the
                        // wizard to a finished state, and coreClose uses this value to pick
                        // between Ok and Cancel.
                        var prevState = Model.CurrentState;

                        if (Model.CurrentState != CheckHyperLinksWizardComponentStateMachineState.UserCancelled)
                        {
                            // updateUi for UserCancelled calls WizardCancel, but that nested call
                            // returns at once because _insideClosingHandler is still set.
                            await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.UserCancelled);
                            await InvokeAsync(StateHasChanged);
                        }

                        await coreClose(prevState);

                        break;
                }
            }
        }
        finally
        {
            _insideClosingHandler = false;
        }
    }

    /// <summary>
    /// The result is Ok only when the state passed in is FinishedSuccess and no error was recorded.
    /// For example, closing from FinishedResults or Processing gives Cancel, and both carry
    /// Model.Result.
    /// </summary>
    private async Task coreClose(CheckHyperLinksWizardComponentStateMachineState state)
    {
        didOkOrCancel = true;

        await BlazoredModal.CloseAsync(
            state != CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess
            || Model.ProcessingException != null
                ? ModalResult.Cancel(Model.Result)
                : ModalResult.Ok(Model.Result));
    }

    /// <summary>
    /// Used by the popup-closing and dispose paths. It only acts while a run is active, using the
    /// same cancel-and-poll wait as WizardCancel (up to about 5 seconds). It then switches to
    /// UserCancelled, so doHandleAfterProcessing leaves that state alone.
    /// </summary>
    private async Task checkStopActivationBackgroundWorker()
    {
        if (Model.CurrentState == CheckHyperLinksWizardComponentStateMachineState.Processing)
        {
            await _wantCancel.CancelAsync();
            await InvokeAsync(StateHasChanged);

            var maxWaitTimeMS = 5000;

            while (!_waitUntilCancelledHandle.WaitOne(0))
            {
                if (maxWaitTimeMS <= 0)
                {
                    break;
                }

                await Task.Delay(100);
                maxWaitTimeMS -= 100;
            }

            await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.UserCancelled);
        }
    }

    private async Task doHandleAfterProcessing()
    {
        await updateUi();

        // A cancel has already set the final state, so the finished-page choice below is skipped.
        if (Model.CurrentState == CheckHyperLinksWizardComponentStateMachineState.UserCancelled)
        {
            return;
        }

        if (Model.ProcessingException != null)
        {
            await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedError);
        }
        else
        {
            // If any items were found, the results page is shown, reset first if its instance
            // still exists from an earlier visit. With no items, the success page is shown.
            if (Model.FoundItems.Any())
            {
                finishedResultsPage?.Reset();
                await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedResults);
            }
            else
            {
                await changeStateMachineTo(CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess);
            }
        }
    }

    private async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        // Stops background work that may still be running before the popup closes
        LogAndTraceHelper.LogInfo("CheckHyperLinksWizardComponent.OnPopupClosing");

        await safeCheckStopActivationBackgroundWorker();
    }

    /// <summary>
    /// Sets _insideClosingHandler around the stop, so that the switch to UserCancelled, through
    /// updateUi, does not start a second close from WizardCancel.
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

    #region IDisposable Support

    /// <summary>
    /// Used when the component goes away without a close started by the code. It stops any run and
    /// closes the modal with the UserCancelled state, which gives a Cancel result.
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

    #region ILinkCheckerEnvironment

    /// <summary>
    /// Builds a new Cancelable on each read. Its callback reports Cancel once _wantCancel has been
    /// cancelled, and Running until then.
    /// </summary>
    Cancelable ILinkCheckerEnvironment.Cancelable
    {
        get
        {
            return new Cancelable(_ => _wantCancel.IsCancellationRequested
                ? CancelMode.Cancel
                : CancelMode.Running);
        }
    }

    void ILinkCheckerEnvironment.DoProxyProtect(Action<System.Net.IWebProxy> methodToProtect)
    {
        // Hands the current web proxy of the web service manager to the callback, with the call
        // wrapped by ProxyProtect2 for the active form.
        ProxyProtect2.DoProxyProtect(MainHost.GetIntelligentActiveForm() as System.Windows.Forms.Form, () =>
        {
            methodToProtect(WebServiceManager.Current.WebProxy);
        });
    }

    void ILinkCheckerEnvironment.ReportProgressSimple(string text)
    {
        // Null or empty text is ignored. Other text is queued on the host's idle queue instead of
        // being written from the worker thread straight into the page.
        if (!string.IsNullOrEmpty(text))
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync("ILinkCheckerEnvironment.ReportProgressSimple", async () =>
            {
                await Task.CompletedTask;

                // The progress page only exists while the Processing state is rendered, so the
                // update is skipped when the reference is null.
                progressPage?.SetProgressText(text);
            });
        }
    }

    void ILinkCheckerEnvironment.ReportProgress(ProgressInfo progressInfo)
    {
    }

    #endregion

    #region Rendering

    /// <summary>
    /// The popup is always visible. Closing happens through the modal, and the Closing and Closed
    /// callbacks route a header-button close into the cancel logic. Outside clicks do not close it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed per source position, with the body using 20–42 and the
        // footer 43–62, so the render-tree diff can match elements across renders.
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
        builder.AddComponentParameter(17, "HeaderContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => header => header.AddMarkupContent(18, "Links prüfen")));
        builder.AddComponentParameter(19, "BodyContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => buildBody));
        builder.AddComponentParameter(43, "FooterContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the one page component for the current state. Every page gets the shared Model and a
    /// NeedUpdateUi callback that re-runs updateUi. UserCancelled renders an empty container and
    /// unknown states throw.
    /// </summary>
    private void buildBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "data-bs-theme", "light");

        switch (Model.CurrentState)
        {
            case CheckHyperLinksWizardComponentStateMachineState.WelcomePage:
                builder.OpenComponent<CheckHyperLinksWizardWelcomeComponent>(22);
                builder.AddComponentParameter(23, "Model", Model);
                builder.AddComponentParameter(24, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(25, value => welcomePage = (CheckHyperLinksWizardWelcomeComponent)value);
                builder.CloseComponent();
                break;

            case CheckHyperLinksWizardComponentStateMachineState.Processing:
                builder.OpenComponent<CheckHyperLinksWizardProgressComponent>(26);
                builder.AddComponentParameter(27, "Model", Model);
                builder.AddComponentParameter(28, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(29, value => progressPage = (CheckHyperLinksWizardProgressComponent)value);
                builder.CloseComponent();
                break;

            case CheckHyperLinksWizardComponentStateMachineState.FinishedResults:
                builder.OpenComponent<CheckHyperLinksWizardFinishedResultsComponent>(30);
                builder.AddComponentParameter(31, "Model", Model);
                builder.AddComponentParameter(32, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentParameter(33, "WantGoTo", EventCallback.Factory.Create(this, OnWantGoTo));
                builder.AddComponentReferenceCapture(34, value => finishedResultsPage = (CheckHyperLinksWizardFinishedResultsComponent)value);
                builder.CloseComponent();
                break;

            case CheckHyperLinksWizardComponentStateMachineState.FinishedSuccess:
                builder.OpenComponent<CheckHyperLinksWizardFinishedSuccessComponent>(35);
                builder.AddComponentParameter(36, "Model", Model);
                builder.AddComponentParameter(37, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(38, value => finishedSuccessPage = (CheckHyperLinksWizardFinishedSuccessComponent)value);
                builder.CloseComponent();
                break;

            case CheckHyperLinksWizardComponentStateMachineState.FinishedError:
                builder.OpenComponent<CheckHyperLinksWizardFinishedErrorComponent>(39);
                builder.AddComponentParameter(40, "Model", Model);
                builder.AddComponentParameter(41, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(42, value => finishedErrorPage = (CheckHyperLinksWizardFinishedErrorComponent)value);
                builder.CloseComponent();
                break;

            case CheckHyperLinksWizardComponentStateMachineState.UserCancelled:
                break;

            default:
                throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Renders only the buttons that updateUi marked visible. The disabled attribute gets a bool,
    /// which the renderer leaves out when it is false.
    /// </summary>
    private void buildFooter(RenderTreeBuilder builder)
    {
        if (previousButtonVisible)
        {
            builder.OpenElement(44, "button");
            builder.AddAttribute(45, "type", "button");
            builder.AddAttribute(46, "class", "btn btn-primary zp-btn-wizard");
            builder.AddAttribute(47, "disabled", !previousButtonEnabled);
            builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoPrev));
            builder.AddMarkupContent(49, "<i class=\"bi bi-chevron-left\"></i> Zurück");
            builder.CloseElement();
        }

        if (nextButtonVisible)
        {
            builder.OpenElement(50, "button");
            builder.AddAttribute(51, "type", "button");
            builder.AddAttribute(52, "class", "btn btn-primary zp-btn-wizard");
            builder.AddAttribute(53, "disabled", !nextButtonEnabled);
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoNext));
            builder.AddContent(55, nextButtonText);
            builder.AddMarkupContent(56, " <i class=\"bi bi-chevron-right\"></i>");
            builder.CloseElement();
        }

        if (cancelButtonVisible)
        {
            builder.OpenElement(57, "button");
            builder.AddAttribute(58, "type", "button");
            builder.AddAttribute(59, "class", "btn btn-secondary");
            builder.AddAttribute(60, "disabled", !cancelButtonEnabled);
            // Every Cancel or Close click goes through WizardCancel, so a running check is stopped
            // before the modal closes.
            builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardCancel));
            builder.AddContent(62, cancelButtonText);
            builder.CloseElement();
        }
    }

    #endregion
}
