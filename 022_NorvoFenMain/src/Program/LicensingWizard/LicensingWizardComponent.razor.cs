/*
 * Drives a modal license-activation wizard: a fixed-size popup whose body shows one child page
 * picked by Model.CurrentState, and whose footer shows Back, Next and Cancel buttons driven by
 * fields that updateUi recomputes. fillData copies the parameters once into the shared Model, and
 * after the first render initializeWithEntryPoint picks the starting state. Navigation goes
 * through changeStateMachineTo, which refreshes the buttons and, on entering ProcessingActivation,
 * runs the online activation on a worker task. The component is also the license manager's
 * callback for progress, proxy, extra values and backend URL. Cancelling cancels a token source
 * and waits on an event handle that the worker sets when it ends, then closes the modal with an Ok
 * or Cancel result; some closing paths fall back to a freeware license or end the process.
 */
using System.Configuration;
using System.Net;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.BackendRuntime.Helper;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.LicensingWizard.Content;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.ThreadPooling;
using Zeta.VoyagerLibrary.Core.Common;

using Storage = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper;

namespace NorvoFen.Main.Program.LicensingWizard;

/// <summary>
/// Implements ILicensingCallback so that it can pass itself to ActivateLicense, and
/// IAsyncDisposable so that a wizard torn down without closing still reports a result.
/// </summary>
public sealed class LicensingWizardComponent : RalvenorComponentBase, ILicensingCallback, IAsyncDisposable
{
    /// <summary>
    /// Read only by fillData, and only on its first call, so changes to this or the other two
    /// parameters after the first parameter set have no effect.
    /// </summary>
    [Parameter]
    public bool ExitControlAtParent { get; set; }

    [Parameter]
    public string UseLicenseKey { get; set; }

    [Parameter]
    public bool Automatic { get; set; }

    [Inject]
    private MainFormContext Context { get; set; }

    [CascadingParameter]
    private BlazoredModalInstance? BlazoredModal { get; set; }

    /// <summary>
    /// One instance is shared with every child page through buildPage. Pages and this component
    /// read and write the same key, activation code, error and state fields.
    /// </summary>
    private LicensingWizardComponentModel Model { get; } = new LicensingWizardComponentModel();

    /// <summary>
    /// Shown both on the progress page and as the cancel button label once cancellation has been
    /// requested.
    /// </summary>
    const string CancellingProgressText = "Wird abgebrochen…";
    /// <summary>
    /// Its token is handed to the worker in startProcessingActivation and cancelled by
    /// showCancellationRequestedAsync.
    /// </summary>
    readonly CancellationTokenSource _wantCancel = new();
    /// <summary>
    /// Reset at the start of each activation run and set in its finally block. WizardCancel and
    /// checkStopActivationBackgroundWorker wait on it with a timeout so they resume once the worker
    /// has stopped.
    /// </summary>
    readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

    /// <summary>
    /// Set by coreClose. OnPopupClosed and DisposeAsync check it so that they only close the modal
    /// if no close has happened yet.
    /// </summary>
    bool didOkOrCancel;

    // ---- child page refs (each wizard page is a Blazor component) ------
    LicensingWizardWelcomeComponent? welcomePage;
    /// <summary>
    /// Filled by the reference capture in buildPage once the matching page renders, and null before
    /// that. Callers therefore null-check them, and a reference stays set after the state moves to
    /// another page.
    /// </summary>
    LicensingWizardProcessingActivatingComponent? processingActivationPage;
    LicensingWizardActivationTypeComponent? activationTypeChooserPage;
    LicensingWizardManualActivationComponent? manualActivationPage;
    LicensingWizardFinishedSuccessComponent? finishedSuccessPage;
    LicensingWizardFinishedErrorComponent? finishedErrorPage;

    // ---- wizard button states ------------------------------------------
    bool previousButtonVisible;
    /// <summary>
    /// Read by buildFooter on each render. updateUi resets them and then sets them per state, so
    /// they reflect the state as of the last completed updateUi.
    /// </summary>
    bool nextButtonVisible;
    bool cancelButtonVisible;
    bool previousButtonEnabled;
    bool nextButtonEnabled;
    bool cancelButtonEnabled;
    string cancelButtonText = "Abbrechen";

    /// <summary>
    /// Baseline for updateUi: every button visible and enabled with the default cancel label, so
    /// each state case only has to change what differs.
    /// </summary>
    void resetWizardButtons()
    {
        previousButtonEnabled = true;
        previousButtonVisible = true;
        nextButtonEnabled = true;
        nextButtonVisible = true;
        cancelButtonEnabled = true;
        cancelButtonVisible = true;
        cancelButtonText = "Abbrechen";
    }

    /// <summary>
    /// Reentrancy guard for updateUi. updateUi can navigate or close, which calls updateUi again,
    /// and those nested calls return at once.
    /// </summary>
    bool _insideUpdateUi;
    /// <summary>
    /// Set once by fillData. updateUi does nothing until the Model has been filled from the
    /// parameters.
    /// </summary>
    bool _dataFilled;
    /// <summary>
    /// True while WizardCancel or OnPopupClosing runs. checkTerminate returns null instead of false
    /// when it is set.
    /// </summary>
    bool _insideClosingHandler;
    /// <summary>
    /// Set by showCancellationRequestedAsync, and nothing here clears it. From then on the
    /// ProcessingActivation state shows a disabled cancel button with the cancelling label.
    /// </summary>
    bool _isCancelling;

    // ======================================================================
    // Rendering
    // ======================================================================

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The popup is always rendered visible. Closing happens through the modal instance, and
        // the Closing and Closed callbacks react to it.
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", false);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        builder.AddComponentParameter(6, "Width", "540px");
        builder.AddComponentParameter(7, "Height", "380px");
        builder.AddComponentParameter(8, "AllowDrag", true);
        builder.AddComponentParameter(9, "Scrollable", true);
        builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
        // Closing runs first and can veto the close through e.Cancel; Closed runs only after the
        // popup has actually closed.
        builder.AddComponentParameter(11, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
        builder.AddComponentParameter(12, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        builder.AddAttribute(13, "HeaderContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => header => header.AddMarkupContent(14, "NorvoFen-Lizenz aktivieren")));
        // Body and footer are method groups, so each render rebuilds them from the current state
        // and button fields.
        builder.AddAttribute(15, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildBody));
        builder.AddAttribute(40, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
        builder.CloseComponent();
    }

    /// <summary>
    /// Opens a full-height wrapper and places inside it the page for the current state, using
    /// sequence numbers 16 to 39. UserCancelled renders the wrapper empty.
    /// </summary>
    void buildBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "h-100");

        switch (Model.CurrentState)
        {
            case LicensingWizardComponentStateMachineState.WelcomePage:
                // Page blocks start four apart (18, 22, … 38) because buildPage uses sequence
                // through sequence+3. Distinct numbers make a state change render a new component
                // rather than reuse the previous page.
                buildPage<LicensingWizardWelcomeComponent>(builder, 18, true, page => welcomePage = page);
                break;

            case LicensingWizardComponentStateMachineState.ProcessingActivation:
                buildPage<LicensingWizardProcessingActivatingComponent>(builder, 22, true, page => processingActivationPage = page);
                break;

            case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
                buildPage<LicensingWizardActivationTypeComponent>(builder, 26, true, page => activationTypeChooserPage = page);
                break;

            case LicensingWizardComponentStateMachineState.ManualActivation:
                buildPage<LicensingWizardManualActivationComponent>(builder, 30, true, page => manualActivationPage = page);
                break;

            case LicensingWizardComponentStateMachineState.FinishedSuccess:
                // The finished pages get no NeedUpdateUi callback, so they cannot ask the wizard
                // to recompute its buttons.
                buildPage<LicensingWizardFinishedSuccessComponent>(builder, 34, false, page => finishedSuccessPage = page);
                break;

            case LicensingWizardComponentStateMachineState.FinishedError:
                buildPage<LicensingWizardFinishedErrorComponent>(builder, 38, false, page => finishedErrorPage = page);
                break;

            case LicensingWizardComponentStateMachineState.UserCancelled:
                break;

            default:
                // An unknown state throws during rendering instead of showing an empty body.
                throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Renders TPage with the shared Model, optionally wires NeedUpdateUi, and stores the rendered
    /// instance through capture into the matching page field.
    /// </summary>
    void buildPage<TPage>(RenderTreeBuilder builder, int sequence, bool withNeedUpdateUi, Action<TPage> capture)
        where TPage : IComponent
    {
        builder.OpenComponent<TPage>(sequence);
        builder.AddComponentParameter(sequence + 1, "Model", Model);
        if (withNeedUpdateUi)
        {
            // A page that raises this reaches OnNeedUpdateUi and hence updateUi, for example after
            // the user edits the key or the activation code.
            builder.AddComponentParameter(sequence + 2, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
        }
        builder.AddComponentReferenceCapture(sequence + 3, component => capture((TPage)component));
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits only the buttons whose visible flag is set, from sequence 41 upward. Each button's
    /// disabled attribute is the inverse of its enabled flag.
    /// </summary>
    void buildFooter(RenderTreeBuilder builder)
    {
        if (previousButtonVisible)
        {
            builder.OpenElement(41, "button");
            builder.AddAttribute(42, "class", "btn btn-primary zp-btn-wizard");
            // Blazor omits a boolean attribute whose value is false, so an enabled button carries
            // no disabled attribute at all.
            builder.AddAttribute(43, "disabled", !previousButtonEnabled);
            builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoPrev));
            builder.AddMarkupContent(45, "<i class=\"bi bi-chevron-left\"></i> Zurück");
            builder.CloseElement();
        }

        if (nextButtonVisible)
        {
            builder.OpenElement(46, "button");
            builder.AddAttribute(47, "class", "btn btn-primary zp-btn-wizard");
            builder.AddAttribute(48, "disabled", !nextButtonEnabled);
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoNext));
            builder.AddMarkupContent(50, "Weiter <i class=\"bi bi-chevron-right\"></i>");
            builder.CloseElement();
        }

        if (cancelButtonVisible)
        {
            builder.OpenElement(51, "button");
            builder.AddAttribute(52, "class", "btn btn-secondary");
            builder.AddAttribute(53, "disabled", !cancelButtonEnabled);
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardCancel));
            builder.AddContent(55, cancelButtonText);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Recomputes button visibility, enablement and labels for Model.CurrentState. On the welcome
    /// and manual pages it also re-validates input through the temporary license manager, and in
    /// some states it advances or closes on its own.
    /// </summary>
    async Task updateUi()
    {
        // Prevent double-execution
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
            // Create a preview license manager if needed (needed on first step)
            if (Model.TemporaryLicenseManager == null)
            {
                // fillData also creates this manager, so this only covers the case where the
                // Model's manager has been cleared.
                Model.TemporaryLicenseManager = new LicenseManager();
                Model.TemporaryLicenseManager.Initialize(MainHost.Instance);
            }

            resetWizardButtons();

            switch (Model.CurrentState)
            {
                case LicensingWizardComponentStateMachineState.WelcomePage:

                    previousButtonVisible = false;

                    // Validates the typed key on the temporary manager, leaving the live
                    // LicenseManager.Instance untouched until the user moves on.
                    Model.TemporaryLicenseManager.SetLicenseKey(Model.TextEditLicenseKeyValue);

                    welcomePage?.UpdateWelcomePage(Model.TemporaryLicenseManager);

                    // Valid key equal to the installed one: offer Next only if that license still
                    // needs activation; otherwise hide Next and turn Cancel into close. Valid but
                    // different key: offer Next so the new key can be applied. Invalid key: Next
                    // stays visible but disabled.
                    if (Model.TemporaryLicenseManager.IsLicenseKeyValid)
                    {
                        if (LicenseManager.Instance.CurrentKey == Model.TextEditLicenseKeyValue)
                        {
                            var liMan = LicenseManager.Instance;

                            if (liMan is { IsActivationRequired: true, IsLicenseKeyActivated: false })
                            {
                                // we must activate the license
                                nextButtonVisible = true;
                                nextButtonEnabled = true;
                                // In automatic mode the wizard advances without a click. The
                                // return skips the break, but the finally block still clears the
                                // reentrancy flag.
                                if (Model.Automatic)
                                {
                                    await InvokeAsync(WizardGotoNext);
                                    return;
                                }
                            }
                            else
                            {
                                // we don't need to activate the already activated license
                                nextButtonVisible = false;
                                cancelButtonText = "Schließen";
                            }
                        }
                        else
                        {
                            // forward to next page to proceed with a different license key
                            nextButtonVisible = true;
                            nextButtonEnabled = true;
                            if (Model.Automatic)
                            {
                                await InvokeAsync(WizardGotoNext);
                                return;
                            }
                        }
                    }
                    else
                    {
                        nextButtonEnabled = false;
                    }

                    break;

                case LicensingWizardComponentStateMachineState.ProcessingActivation:
                    nextButtonVisible = false;
                    previousButtonVisible = false;
                    cancelButtonVisible = true;
                    // Once cancellation starts, the button stays disabled and shows the cancelling
                    // label until the run ends.
                    cancelButtonEnabled = !_isCancelling;
                    cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";
                    break;

                case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
                    previousButtonVisible = false;
                    if (Model.ActivationError)
                    {
                        // E-mail activation is offered after a failure only when the error code is
                        // None. Every listed failure code disables it, and an unlisted code
                        // throws.
                        Model.ActivationTypeChooserCanEMail = Model.LastErrorCode switch
                        {
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.None => true,
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.GeneralWebserviceError => false,
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.WrongWebserviceOutput => false,
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.LicenseExpired => false,
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.NoInternetConnection => false,
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.WebserviceError => false,
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.CommunicationError => false,
                            _ => throw new ArgumentOutOfRangeException()
                        };
                    }

                    if (Model.ExitControlAtParent)
                    {
                        cancelButtonText = "Beenden";
                    }

                    break;

                case LicensingWizardComponentStateMachineState.ManualActivation:
                    previousButtonEnabled = false;
                    previousButtonVisible = false;
                    // The entered activation code is checked on the temporary manager; Next
                    // appears only once that manager reports the key as activated.
                    Model.TemporaryLicenseManager.SetActivationKey(Model.ActivationCode);
                    manualActivationPage?.UpdateManualActivationPage(Model.TemporaryLicenseManager);
                    nextButtonVisible = Model.TemporaryLicenseManager.IsLicenseKeyActivated;
                    nextButtonEnabled = Model.TemporaryLicenseManager.IsLicenseKeyActivated;
                    break;

                case LicensingWizardComponentStateMachineState.FinishedSuccess:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";
                    // only auto-close when no further action is needed
                    if (LicenseManager.Instance.IsLicenseKeyActivated || !LicenseManager.Instance.IsActivationRequired)
                    {
                        // Nothing remains to do, so in automatic mode the wizard closes itself.
                        // WizardCancel hands the current state to coreClose, and FinishedSuccess
                        // without ActivationError yields an Ok result.
                        nextButtonVisible = false;
                        if (Model.Automatic)
                        {
                            await WizardCancel(); // auto-close
                        }
                    }
                    else
                    {
                        nextButtonVisible = true;
                        nextButtonEnabled = true;
                        cancelButtonText = "Beenden";
                    }

                    break;

                case LicensingWizardComponentStateMachineState.FinishedError:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";
                    if (LicenseManager.Instance.IsLicenseKeyActivated || !LicenseManager.Instance.IsActivationRequired)
                    {
                        nextButtonVisible = false;
                        if (Model.Automatic)
                        {
                            await WizardCancel();
                        }
                    }
                    else
                    {
                        // Activation is still outstanding, so Next is offered. WizardGotoNext
                        // turns it into a restart at the activation type chooser.
                        nextButtonVisible = true;
                        nextButtonEnabled = true;
                        cancelButtonText = "Beenden";
                    }

                    break;

                case LicensingWizardComponentStateMachineState.UserCancelled:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    cancelButtonVisible = false;
                    // Reaching this state closes the wizard straight away; the nested WizardCancel
                    // takes its non-processing branch.
                    await WizardCancel();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        finally
        {
            // Cleared even on the early automatic return or an exception, so later refreshes are
            // not blocked.
            _insideUpdateUi = false;
        }
    }

    // ======================================================================
    // Blazor lifecycle
    // ======================================================================
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        await updateUi();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // Model data must be filled before updateUi, which skips all work until _dataFilled is
        // set.
        fillData();
        await updateUi();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Copies parameters and the current license situation into the Model exactly once, and sets up
    /// the temporary manager used for previews.
    /// </summary>
    private void fillData()
    {
        if (_dataFilled)
        {
            return;
        }

        _dataFilled = true;

        Model.ExitControlAtParent = ExitControlAtParent;
        Model.EntryPoint = LicensingWizardComponentEntryPointType.Licensing;
        Model.Automatic = Automatic;
        // An empty or null UseLicenseKey leaves the Model's key value unchanged.
        if (!String.IsNullOrEmpty(UseLicenseKey))
        {
            Model.TextEditLicenseKeyValue = UseLicenseKey;
        }
        // Automatic mode preselects online activation; otherwise manual activation by e-mail is
        // preselected.
        Model.ActivationType = Automatic
            ? LicensingWizardComponentActivationType.Automatic
            : LicensingWizardComponentActivationType.ManualByEMail;
        // Snapshot of the license before the wizard runs. A missing current version counts as
        // Freeware. checkClearCache compares against LicenseBefore, and checkTerminate uses
        // FreewareBefore.
        Model.LicenseBefore = LicenseManager.Instance.CurrentVersion?.VersionType ?? VersionTypes.Freeware;
        Model.FreewareBefore = LicenseManager.Instance.IsFreeware;

        Model.TemporaryLicenseManager = new LicenseManager();
        Model.TemporaryLicenseManager.Initialize(MainHost.Instance);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Starting the state machine only after the first render means the page references used by
        // initializeWithEntryPoint and updateUi can already exist.
        if (firstRender)
        {
            // kicks off the state machine from the entry point silently
            await initializeWithEntryPoint(Model.EntryPoint);
        }
    }

    /// <summary>
    /// Resets the key field from the live license and jumps to the first page of the given entry
    /// path. WizardGotoNext also calls this from FinishedError to restart at activation.
    /// </summary>
    async Task initializeWithEntryPoint(LicensingWizardComponentEntryPointType entryPoint)
    {
        Model.EntryPoint = entryPoint;
        // The key is upper-cased so the equality checks against it match a stored key; the value
        // is null when no key is installed.
        Model.TextEditLicenseKeyValue = LicenseManager.Instance.CurrentKey?.ToUpperInvariant();
        welcomePage?.SetBuyLinkVisibility(LicenseManager.Instance.CurrentVersion?.VersionType == VersionTypes.Freeware);

        switch (Model.EntryPoint)
        {
            // The Activation entry skips the welcome page and starts at the chooser; the Licensing
            // entry starts at the welcome page.
            case LicensingWizardComponentEntryPointType.Activation:
                await changeStateMachineTo(LicensingWizardComponentStateMachineState.ActivationTypeChooser);
                break;

            case LicensingWizardComponentEntryPointType.Licensing:
                await changeStateMachineTo(LicensingWizardComponentStateMachineState.WelcomePage);
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        await updateUi();
    }

    // ======================================================================
    // State machine
    // ======================================================================

    async Task changeStateMachineTo(LicensingWizardComponentStateMachineState newState)
    {
        // Sets the new state, refreshes the buttons and re-renders, so the new page is visible
        // before any long-running activation starts.
        var oldState = Model.CurrentState;
        Model.CurrentState = newState;
        await updateUi();
        await InvokeAsync(StateHasChanged);

        if (newState != oldState && newState == LicensingWizardComponentStateMachineState.ProcessingActivation)
        {
            // Only an actual transition into this state starts an activation run;
            // re-assigning the same state must not start another one.
            await startProcessingActivation();

            // By now the run has finished and usually moved to a finished page, so the buttons and
            // view are refreshed again for that page.
            await updateUi();
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Runs the activation on a pool thread and then navigates to a result page, unless
    /// cancellation was requested meanwhile. The handle is set at the end in every case.
    /// </summary>
    async Task startProcessingActivation()
    {
        // run in background so the UI stays responsive
        var ct = _wantCancel.Token;

        // Unsignals the handle so waiters block until this run's finally block sets it.
        _waitUntilCancelledHandle.Reset();

        try
        {
            // If the token is already cancelled, Task.Run does not start the work and the await
            // throws OperationCanceledException, which the catch below absorbs.
            await Task.Run(() => startProcessingActivationInternal(ct), ct);

            // normal completion – but if cancellation was requested, don't re-navigate
            if (_wantCancel.IsCancellationRequested)
            {
                return;
            }

            // A recorded failure is logged here again in addition to the worker's own log call.
            if (Model.ActivationErrorException != null)
            {
                LogAndTraceHelper.LogError(Model.ActivationErrorException, "Fehler beim Aktivieren.");
            }

            // Moves to FinishedError or FinishedSuccess based on the flags the worker set.
            await doProcessAfterActivation();
        }
        catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
        {
            // expected when the user clicks Cancel
        }
        finally
        {
            // Runs after success, failure or cancellation, so waiting cancel paths end as soon as
            // the worker is done.
            _waitUntilCancelledHandle.Set();
        }
    }

    /// <summary>
    /// Worker body. Failures are turned into Model error fields instead of propagating, except when
    /// no error text can be produced.
    /// </summary>
    async Task startProcessingActivationInternal(CancellationToken ct)
    {
        // Applied first because this code runs on a pool thread, before any messages are produced.
        MainHost.Instance.ApplyCulture();
        try
        {
            // Cancellation raised inside this try, including from the delay below, reaches the
            // catch like any other exception. The caller then sees IsCancellationRequested and
            // skips navigation.
            ct.ThrowIfCancellationRequested();

            // debugging aid: optional artificial latency so the wizard's waiting and
            // cancelling states can be observed.
            int delayMs = ConvertHelper.ToInt32(Storage.RestoreValue("licensingWizardComponent.activation.delayMS"));
            // Only positive stored values cause a delay, and the delay ends early when the token
            // is cancelled.
            if (delayMs > 0)
            {
                LogAndTraceHelper.LogInfo($"LicensingWizardComponent: Artificial delay of {delayMs} ms.");
                await Task.Delay(delayMs, ct);
            }

            // Connectivity and proxy checks run before contacting the service; a failure here goes
            // to the catch and sets the error fields.
            InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für die Aktivierung Ihrer Lizenz müssen Sie mit dem Internet verbunden sein.", true, false);

            ProxyEnsurer.EnsureProxyConnected("Für die Aktivierung Ihrer Lizenz müssen Sie mit dem Internet verbunden sein.", false);

            // Cleared before the attempt so a code from an earlier failed run does not survive a
            // successful one.
            Model.LastErrorCode = LicenseActivationFailedException.LicenseActivationFailedErrorCode.None;

            // During this call the license manager calls back into the ILicensingCallback members
            // below, on this worker thread.
            LicenseManager.Instance.ActivateLicense(callbackHandler: this);

            // The error fields are cleared only when the live license reports activated.
            if (LicenseManager.Instance.IsLicenseKeyActivated)
            {
                Model.ActivationError = false;
                Model.ActivationErrorText = string.Empty;
            }
        }
        catch (Exception ex)
        {
            // Every exception type lands here, including cancellation, and is recorded on the
            // Model for the result pages.
            LogAndTraceHelper.LogError(ex, "Fehler beim Aktivieren.");
            Model.ActivationErrorException = ex;

            Model.ActivationError = true;
            Model.ActivationErrorText = LicensingExceptionController.GetExceptionText(
                ex, false, out LicenseActivationFailedException.LicenseActivationFailedErrorCode errorCode, true);
            Model.LastErrorCode = errorCode;

            // Only a missing internet connection preselects the e-mail option on the chooser.
            Model.ActivationTypeChooserWantEMailRadioButton = ex.GetType() == typeof(MustHaveInternetConnectionException);

            // rethrow if no error text could be determined
            if (Model.ActivationErrorText == null)
            {
                // With no error text, the exception leaves Task.Run and propagates out of
                // startProcessingActivation, whose catch only handles OperationCanceledException
                // raised after cancellation.
                throw;
            }
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Called from the worker thread, so the progress text is pushed through InvokeAsync onto the
    /// renderer's context. The returned task is not awaited, so ActivateLicense does not wait for
    /// the update.
    /// </summary>
    void ILicensingCallback.LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args)
    {
        if (processingActivationPage != null)
        {
            InvokeAsync(async () =>
            {
                await processingActivationPage.SetProgressTextAsync(args.Status);
            });
        }
    }

    /// <summary>
    /// With the licensing service setting present, the default backend prefix in url is swapped for
    /// the configured base, and an empty url returns the base itself. Without the setting,
    /// BackendHelper decides.
    /// </summary>
    string ILicensingCallback.ReplaceDefaultBackendUrl(string url)
    {
        // if a licensing webservice URL is configured, its base replaces the default backend prefix.
        var configUrl = ConfigurationManager.AppSettings["ws.url.licensingAndActivationService"];
        if (!string.IsNullOrEmpty(configUrl))
        {
            var backendBase = extractBackendBaseUrl(configUrl);

            // strip the default backend prefix from the url and prepend the configured one
            return !string.IsNullOrEmpty(url)
                ? url.Replace("https://backend.example/17.2".TrimEnd('/'), backendBase.TrimEnd('/'))
                : backendBase;
        }

        return BackendHelper.ReplaceDefaultBackendUrl(url);
    }

    /// <summary>
    /// Cuts a service URL down to its base at the first marker found, checking markers in array
    /// order with case ignored. Example: "X/api/v1.0/Y" has no "/WebServices/", matches "/api/" and
    /// yields "X". With no marker, only trailing slashes are removed; blank input yields an empty
    /// string.
    /// </summary>
    static string extractBackendBaseUrl(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return string.Empty;
        }

        foreach (var marker in new[] { "/WebServices/", "/api/", "/v1.0/" })
        {
            var idx = url.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (idx >= 0)
            {
                return url.Substring(0, idx).TrimEnd('/');
            }
        }

        return url.TrimEnd('/');
    }

    /// <summary>
    /// The license manager uses the same proxy as the application's web service layer.
    /// </summary>
    IWebProxy ILicensingCallback.GetProxy() => WebServiceManager.Current.WebProxy;

    /// <summary>
    /// Extra values sent along with the activation request come from the shared helper for the
    /// current project.
    /// </summary>
    Dictionary<string, string> ILicensingCallback.GetAdditionalValues()
        => LicensingValuesHelper.GetAdditionalValues(false, MainHost.Instance.Project, false);

    // ======================================================================
    // Wizard navigation
    // ======================================================================

    /// <summary>
    /// Called after the popup has closed.
    /// When the wizard finished with OK/Cancel, WizardCancel() already closed it,
    /// so we only cancel in the "not yet finished" case.
    /// </summary>
    async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await WizardCancel();
        }
    }

    /// <summary>
    /// updateUi hides Back in every state, so this is only reached through a stale render. It does
    /// nothing on the welcome and error pages and throws in the remaining states.
    /// </summary>
    Task WizardGotoPrev()
    {
        switch (Model.CurrentState)
        {
            case LicensingWizardComponentStateMachineState.WelcomePage:
            case LicensingWizardComponentStateMachineState.FinishedError:
                return Task.CompletedTask;

            case LicensingWizardComponentStateMachineState.ProcessingActivation:
            case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
            case LicensingWizardComponentStateMachineState.ManualActivation:
            case LicensingWizardComponentStateMachineState.FinishedSuccess:
            case LicensingWizardComponentStateMachineState.UserCancelled:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Each page asks its routing helper for the next state; a null result keeps the wizard on the
    /// current page.
    /// </summary>
    async Task WizardGotoNext()
    {
        switch (Model.CurrentState)
        {
            case LicensingWizardComponentStateMachineState.WelcomePage:
            {
                var next = getAppropriatePreparedPageAfterEntryPage();
                if (next.HasValue)
                {
                    await changeStateMachineTo(next.Value);
                }

                break;
            }

            case LicensingWizardComponentStateMachineState.ProcessingActivation:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
            {
                var next = getAppropriatePreparedPageAfterActivationTypeChooserPage();
                if (next.HasValue)
                {
                    await changeStateMachineTo(next.Value);
                }

                break;
            }

            case LicensingWizardComponentStateMachineState.ManualActivation:
            {
                var next = getAppropriatePreparedPageAfterManualActivation();
                if (next.HasValue)
                {
                    await changeStateMachineTo(next.Value);
                }

                break;
            }

            case LicensingWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case LicensingWizardComponentStateMachineState.FinishedError:
                // "Weiter" in FinishedError only forwards to the activation page if the license is not yet activated
                if (!LicenseManager.Instance.IsLicenseKeyActivated)
                {
                    // Unactivated license: restart through the Activation entry, which lands on
                    // the activation type chooser. Otherwise the click does nothing.
                    await initializeWithEntryPoint(LicensingWizardComponentEntryPointType.Activation);
                }

                break;

            case LicensingWizardComponentStateMachineState.UserCancelled:
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Closes the wizard. During an activation run it first requests cancellation and waits for the
    /// worker, so the modal does not close while the run is still writing to the Model.
    /// </summary>
    async Task WizardCancel()
    {
        _insideClosingHandler = true;
        try
        {
            // special handling when activation is in progress
            if (Model.CurrentState == LicensingWizardComponentStateMachineState.ProcessingActivation)
            {
                switch (Model.CurrentState)
                {
                    case LicensingWizardComponentStateMachineState.ProcessingActivation:
                        break;

                    case LicensingWizardComponentStateMachineState.WelcomePage:
                    case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
                    case LicensingWizardComponentStateMachineState.ManualActivation:
                    case LicensingWizardComponentStateMachineState.FinishedSuccess:
                    case LicensingWizardComponentStateMachineState.FinishedError:
                    case LicensingWizardComponentStateMachineState.UserCancelled:
                        _waitUntilCancelledHandle.Set();
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Cancels the token and shows the cancelling state, then waits until the worker's
                // finally block sets the handle or the helper's timeout passes.
                await showCancellationRequestedAsync();

                await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
                    _waitUntilCancelledHandle, owner: "LicensingWizardComponent");

                // Captured before switching to UserCancelled, so coreClose receives
                // ProcessingActivation and produces a Cancel result.
                var prevState = Model.CurrentState;

                if (Model.CurrentState != LicensingWizardComponentStateMachineState.UserCancelled)
                {
                    await changeStateMachineTo(LicensingWizardComponentStateMachineState.UserCancelled);
                    await InvokeAsync(StateHasChanged);
                }

                await coreClose(prevState);
            }
            else
            {
                {
                    // Not processing: close immediately with the current state, which decides
                    // between Ok and Cancel.
                    await coreClose(Model.CurrentState);
                }
            }
        }
        finally
        {
            _insideClosingHandler = false;
        }
    }

    /// <summary>
    /// Marks the wizard as closed and completes the modal. The result is Ok only for
    /// FinishedSuccess with no ActivationError, for example FinishedSuccess after a failed run
    /// still gives Cancel; both carry Model.Result.
    /// </summary>
    async Task coreClose(LicensingWizardComponentStateMachineState state)
    {
        didOkOrCancel = true;

        await BlazoredModal.CloseAsync(state == LicensingWizardComponentStateMachineState.FinishedSuccess &&
                                       !Model.ActivationError
            ? ModalResult.Ok(Model.Result)
            : ModalResult.Cancel(Model.Result));
    }


    // ======================================================================
    // Page routing helpers
    // ======================================================================

    LicensingWizardComponentStateMachineState? getAppropriatePreparedPageAfterEntryPage()
    {
        // if the entered key is valid: store it and go ahead
        if (Model.TemporaryLicenseManager is { IsLicenseKeyValid: true })
        {
            // The typed key matches the installed one, so nothing new is applied; switching to the
            // Activation entry makes the checks below go straight to activation.
            if (LicenseManager.Instance.CurrentKey == Model.TextEditLicenseKeyValue)
            {
                Model.EntryPoint = LicensingWizardComponentEntryPointType.Activation;
            }

            // The valid key is copied to the live license and queued for saving on the thread
            // pool, so storing finishes after this method returns.
            LicenseManager.Instance.SetLicenseKey(Model.TemporaryLicenseManager.CurrentKey);
            doStoreLicense();
        }

        // A fresh key that needs activation goes straight to the online activation run; the
        // Activation entry does the same unconditionally below.
        if (LicenseManager.Instance.IsActivationRequired && Model.EntryPoint == LicensingWizardComponentEntryPointType.Licensing)
        {
            // we have a valid, but not yet activated license. 
            return LicensingWizardComponentStateMachineState.ProcessingActivation;
        }

        if (Model.EntryPoint == LicensingWizardComponentEntryPointType.Activation)
        {
            return LicensingWizardComponentStateMachineState.ProcessingActivation;
        }

        var liMan = LicenseManager.Instance;
        if (liMan is { IsLicenseKeyActivated: false, IsActivationRequired: true })
        {
            // Otherwise an unactivated license that needs activation ends on the error page with
            // the please-activate message; in every other case the wizard shows success.
            Model.ActivationErrorTitle = Resources.PleaseActivate;
            Model.ActivationErrorText = Resources.PleaseActivateInfo;
            return LicensingWizardComponentStateMachineState.FinishedError;
        }

        return LicensingWizardComponentStateMachineState.FinishedSuccess;
    }

    /// <summary>
    /// Accepts the manual code only if the temporary manager validated it. The code is then applied
    /// to the live license, saved, and the wizard moves to success; otherwise null keeps the page.
    /// </summary>
    LicensingWizardComponentStateMachineState? getAppropriatePreparedPageAfterManualActivation()
    {
        LicensingWizardComponentStateMachineState? retval = null;

        if (Model.TemporaryLicenseManager is { IsLicenseKeyActivated: true })
        {
            LicenseManager.Instance.SetActivationKey(Model.ActivationCode);
            doStoreLicense();
            retval = LicensingWizardComponentStateMachineState.FinishedSuccess;
        }

        return retval;
    }

    LicensingWizardComponentStateMachineState? getAppropriatePreparedPageAfterActivationTypeChooserPage()
    {
        LicensingWizardComponentStateMachineState? retval = null;

        // The two checks are independent; a type that matches neither leaves retval null, and the
        // chooser stays open.
        if (Model.ActivationType == LicensingWizardComponentActivationType.Automatic)
        {
            retval = LicensingWizardComponentStateMachineState.ProcessingActivation;
        }

        if (Model.ActivationType == LicensingWizardComponentActivationType.ManualByEMail)
        {
            retval = LicensingWizardComponentStateMachineState.ManualActivation;
        }

        return retval;
    }

    // ======================================================================
    // UI callbacks from child components
    // ======================================================================

    async Task OnNeedUpdateUi()
    {
        // Child pages call this after changing input so validation and the buttons follow
        // immediately.
        await updateUi();
    }

    // ======================================================================
    // Terminate / close logic
    // ======================================================================

    /// <summary>
    /// Exits the application if licensing failed. Returns false when not called
    /// from within a closing handler; otherwise null.
    /// </summary>
    bool? checkTerminate()
    {
        // Example: a paid license before the wizard that is now freeware, with ExitControlAtParent
        // false, hits the exit branch. The same license still paid but not activated returns false
        // outside a closing handler.
        LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate");

        // Any recorded activation failure replaces the license with a freeware one before the exit
        // checks.
        if (Model.LastErrorCode != LicenseActivationFailedException.LicenseActivationFailedErrorCode.None)
        {
            LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
        }

        // The checks below are skipped only when the parent controls exit and the live license is
        // both valid and activated.
        if (!Model.ExitControlAtParent ||
            !LicenseManager.Instance.IsLicenseKeyActivated ||
            !LicenseManager.Instance.IsLicenseKeyValid)
        {
            // && binds tighter than ||: exit when the license dropped from non-freeware to
            // freeware, or when any activation error code is set.
            if (!Model.FreewareBefore && LicenseManager.Instance.IsFreeware ||
                Model.LastErrorCode != LicenseActivationFailedException.LicenseActivationFailedErrorCode.None)
            {
                LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate: Close [1]");
                LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
                MainHost.Instance.ForcedApplicationExit = true;
                // The process ends here, so the logging and returns below run only when the exit
                // condition was false.
                System.Environment.Exit(-1241);
            }

            LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate: Close [2]");
            
            if (!_insideClosingHandler)
            {
                return false;
            }

            LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate: Close [3]");
        }

        return null;
    }

    /// <summary>
    /// A changed version type refills the widget selection cache so it matches the new license
    /// level; an unchanged type leaves the cache as is.
    /// </summary>
    void checkClearCache()
    {
        if (LicenseManager.Instance.CurrentVersion?.VersionType != Model.LicenseBefore)
        {
            MainHost.Instance.Project.WidgetSelectionCacheManager.Refill(false, cancellationToken: default);
        }
    }

    /// <summary>
    /// Does nothing unless an activation run is in progress. Otherwise it cancels the run, waits
    /// for the worker or the timeout, and then moves to UserCancelled, whose refresh closes the
    /// wizard.
    /// </summary>
    async Task checkStopActivationBackgroundWorker()
    {
        if (Model.CurrentState == LicensingWizardComponentStateMachineState.ProcessingActivation)
        {
            await showCancellationRequestedAsync();

            await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
                _waitUntilCancelledHandle, owner: "LicensingWizardComponent");

            // Queued through InvokeAsync because this method may run from a fire-and-forget task
            // outside the renderer's context.
            await InvokeAsync(async () =>
            {
                await changeStateMachineTo(newState: LicensingWizardComponentStateMachineState.UserCancelled);
            });
        }
    }

    /// <summary>
    /// Shows the cancelling text on the progress page, cancels the token, and then refreshes
    /// buttons and view so Cancel shows as disabled.
    /// </summary>
    async Task showCancellationRequestedAsync()
    {
        _isCancelling = true;
        if (processingActivationPage != null)
        {
            await processingActivationPage.SetProgressTextAsync(CancellingProgressText);
        }
        await _wantCancel.CancelAsync();
        await InvokeAsync(async () =>
        {
            await updateUi();
            StateHasChanged();
        });
    }

    /// <summary>
    /// Saves the live license on the thread pool; callers do not wait for the write to finish.
    /// </summary>
    static void doStoreLicense()
    {
        ThreadPoolManager.Instance.QueueWorkItem("Storing license.", _ =>
        {
            LicenseManager.Instance.StoreLicenseToPersistentStorage();
        });
    }

    /// <summary>
    /// Refreshes, stores the license when it is activated or needs no activation, and then moves to
    /// the result page chosen by ActivationError.
    /// </summary>
    async Task doProcessAfterActivation()
    {
        await updateUi();

        if (LicenseManager.Instance.IsLicenseKeyActivated ||
            !LicenseManager.Instance.IsActivationRequired)
        {
            doStoreLicense();
        }

        await changeStateMachineTo(Model.ActivationError
            ? LicensingWizardComponentStateMachineState.FinishedError
            : LicensingWizardComponentStateMachineState.FinishedSuccess);
    }

    /// <summary>
    /// Runs before the popup closes and may veto the close. A user-initiated close during
    /// activation becomes a background cancellation, and during manual activation it is refused.
    /// </summary>
    async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing");

        _insideClosingHandler = true;
        try
        {
            // Programmatic closes, such as the one from coreClose, skip the user checks and go
            // straight to cleanup.
            if (e.CloseReason != PopupCloseReason.Programmatically)
            {
                LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: UserClosing");
                if (Model.CurrentState == LicensingWizardComponentStateMachineState.ProcessingActivation)
                {
                    // keep the popup open and stop the background activation instead
                    e.Cancel = true;
                    // The close is vetoed and the stop runs in the background so this handler
                    // returns promptly.
                    BlazorFireAndForgetTaskRunner.Run(
                        "LicensingWizardComponent.checkStopActivationBackgroundWorker",
                        async _ => await checkStopActivationBackgroundWorker());
                    return;
                }
                else if (Model.CurrentState == LicensingWizardComponentStateMachineState.ManualActivation)
                {
                    LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: backgroundWorkerActivation.IsBusy");
                    // Manual activation cannot be closed from the popup's own controls.
                    e.Cancel = true;
                    return;
                }
                else
                {
                    LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: !backgroundWorkerActivation.IsBusy");
                    // Runs while _insideClosingHandler is set, so it either ends the process or
                    // returns null; the result is not used.
                    checkTerminate();
                }
            }
            else
            {
                LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: !UserClosing");
            }

            // Acts only in ProcessingActivation, which the user-close path has already returned
            // from, so this only matters for programmatic closes.
            await checkStopActivationBackgroundWorker();
            checkClearCache();
        }
        finally
        {
            _insideClosingHandler = false;
        }
    }

    /// <summary>
    /// If the component goes away without a close, it runs the termination check and then closes
    /// the modal with UserCancelled, which gives a Cancel result.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            // Runs outside a closing handler, so unless it ends the process it returns false or
            // null, and the close below follows.
            checkTerminate();

            await coreClose(LicensingWizardComponentStateMachineState.UserCancelled);
        }
    }
}
