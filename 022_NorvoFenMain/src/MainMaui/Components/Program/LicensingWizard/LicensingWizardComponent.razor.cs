/*
 * Runs a modal licensing wizard as a state machine whose current state lives in the shared Model,
 * and routes every transition through changeStateMachineTo, which stores the state, recomputes the
 * footer buttons in updateUi and re-renders. Parameters are copied into the Model once by fillData
 * before updateUi does any work, and the first render picks the starting page from the entry
 * point. Activation runs on a pool thread against the global LicenseManager, which calls back
 * through ILicensingCallback for progress, backend URL, proxy and extra values; the outcome is
 * recorded in the Model and leads to a success or error page. The cancel button, the popup's
 * Closing and Closed events and DisposeAsync all end in coreClose, which closes the modal with Ok
 * only for a successful finish.
 */
using System.Configuration;
using System.Threading;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Program.LicensingWizard.Content;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard;

/// <summary>
/// Blazor component that renders the wizard popup itself, switches the body page by state and acts
/// as the licensing callback while LicenseManager.Instance.ActivateLicense runs.
/// </summary>
public sealed class LicensingWizardComponent : RalvenorComponentBase, IAsyncDisposable, ILicensingCallback
{
    /// <summary>
    /// Copied into the Model by fillData; it changes the chooser page's cancel text to "Beenden"
    /// and, when true, lets checkTerminate skip its exit checks for an activated and valid license.
    /// </summary>
    [Parameter]
    public bool ExitControlAtParent { get; set; }

    /// <summary>
    /// Only a non-empty value reaches Model.TextEditLicenseKeyValue, and initializeWithEntryPoint
    /// later overwrites that field with the installed key on the first render.
    /// </summary>
    [Parameter]
    public string? UseLicenseKey { get; set; }

    /// <summary>
    /// When true, fillData selects automatic activation, and updateUi presses Next on the welcome
    /// page and closes the wizard on a finished page that needs no more activation.
    /// </summary>
    [Parameter]
    public bool Automatic { get; set; }

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// One instance shared with every page component through its Model parameter, so the pages and
    /// this wizard read and write the same key, activation code and error fields.
    /// </summary>
    private readonly LicensingWizardComponentModel Model = new();

    /// <summary>
    /// Modal instance that coreClose closes with an Ok or Cancel result.
    /// </summary>
    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = null!;

    /// <summary>
    /// Set only by coreClose; OnPopupClosed and DisposeAsync check it so the modal is not closed
    /// again after a regular close.
    /// </summary>
    private bool didOkOrCancel = false;

    /// <summary>
    /// Page references are assigned by the reference captures in renderBody, and only the page of
    /// the current state gets rendered, so the others may be null or stale; calls on them use ?.
    /// for that reason.
    /// </summary>
    private LicensingWizardWelcomeComponent? welcomePage = null;
    private LicensingWizardProcessingActivatingComponent? processingActivationPage = null!;
    private LicensingWizardActivationTypeComponent? activationTypeChooserPage = null;
    private LicensingWizardManualActivationComponent? manualActivationPage = null;
    private LicensingWizardFinishedSuccessComponent? finishedSuccessPage = null;
    private LicensingWizardFinishedErrorComponent? finishedErrorPage = null;

    /// <summary>
    /// Footer state: resetWizardButtons sets these to a visible, enabled baseline, updateUi adjusts
    /// them per state, and renderFooter reads them.
    /// </summary>
    private bool previousButtonVisible;
    private bool nextButtonVisible;
    private bool cancelButtonVisible;
    private bool previousButtonEnabled;
    private bool nextButtonEnabled;
    private bool cancelButtonEnabled;
    private string cancelButtonText = "Abbrechen";
    /// <summary>
    /// Reentrancy guard: updateUi can reach itself again through WizardGotoNext, WizardCancel and
    /// changeStateMachineTo, and while this is set those nested calls return at once without
    /// touching the buttons.
    /// </summary>
    private bool _insideUpdateUi;
    /// <summary>
    /// Stays false until fillData has copied the parameters, and updateUi does nothing until then.
    /// </summary>
    private bool _dataFilled;

    /// <summary>
    /// Its token is handed to the activation task; WizardCancel and
    /// checkStopActivationBackgroundWorker cancel it.
    /// </summary>
    private readonly CancellationTokenSource _wantCancel = new();
    /// <summary>
    /// Both wait loops poll this with WaitOne(0), which never blocks and, for an auto-reset event,
    /// clears the signal it reports.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

    /// <summary>
    /// Every state starts from this baseline of three visible, enabled buttons and then hides or
    /// disables what does not apply.
    /// </summary>
    private void resetWizardButtons()
    {
        this.previousButtonEnabled = true;
        this.previousButtonVisible = true;

        this.nextButtonEnabled = true;
        this.nextButtonVisible = true;

        this.cancelButtonEnabled = true;
        this.cancelButtonVisible = true;
        this.cancelButtonText = "Abbrechen";
    }

    /// <summary>
    /// Sets the footer buttons for Model.CurrentState and, for some states, moves on by itself
    /// (automatic Next, automatic close, close after cancellation).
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
            LicensingWizardComponentStateMachineState oldState = Model.CurrentState;

            // Scratch manager for checking a typed key or activation code without changing
            // LicenseManager.Instance; fillData creates it, and this recreates it if it is
            // missing.
            if (Model.TemporaryLicenseManager == null)
            {
                Model.TemporaryLicenseManager = new ();
                Model.TemporaryLicenseManager.Initialize(MainHost.Instance);
            }

            resetWizardButtons();

            switch (Model.CurrentState)
            {
                case LicensingWizardComponentStateMachineState.WelcomePage:
                {
                    previousButtonVisible = false;

                    // Re-validates whatever key is in the text box on each update, and the welcome
                    // page then shows the scratch manager's result.
                    Model.TemporaryLicenseManager.SetLicenseKey(Model.TextEditLicenseKeyValue!);
                    
                    welcomePage?.UpdateWelcomePage(Model.TemporaryLicenseManager!);

                    if (Model.TemporaryLicenseManager.IsLicenseKeyValid)
                    {
                        // The typed key equals the installed one, so Next is offered only while
                        // activation is still required and missing; otherwise there is nothing to
                        // do, Next is hidden and cancel reads "Schließen".
                        if (LicenseManager.Instance.CurrentKey == Model.TextEditLicenseKeyValue)
                        {
                            if (LicenseManager.Instance is { IsActivationRequired: true, IsLicenseKeyActivated: false })
                            {
                                nextButtonVisible = true;
                                nextButtonEnabled = true;

                                if (Model.Automatic)
                                {
                                    // In automatic mode Next is pressed in code, and the return
                                    // skips the rest of this pass because the state has already
                                    // moved on.
                                    await InvokeAsync(WizardGotoNext);
                                    return;
                                }
                            }
                            else
                            {
                                nextButtonVisible = false;
                                this.cancelButtonText = "Schließen";
                            }
                        }
                        else
                        {
                            // A valid key that differs from the installed one can always go on;
                            // Next installs it in getAppropriatePreparedPageAfterEntryPage.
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
                        // Invalid key: Next stays visible but cannot be clicked until a valid key
                        // is typed, which makes the page raise NeedUpdateUi.
                        nextButtonEnabled = false;
                    }
                    break;
                }
                // While activation runs, only cancel is shown; WizardCancel then cancels the token
                // instead of closing at once.
                case LicensingWizardComponentStateMachineState.ProcessingActivation:
                {
                    nextButtonVisible = false;
                    previousButtonVisible = false;
                    cancelButtonVisible = true;
                    cancelButtonText = "Abbrechen";

                    break;
                }
                case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
                {
                    previousButtonVisible = false;

                    if (Model.ActivationError)
                    {
                        // Offers activation by e-mail only when there was no error code: Ok gives
                        // true, each listed code gives false, and any other code throws
                        // ArgumentOutOfRangeException; for example, NotBound turns the e-mail
                        // option off.
                        Model.ActivationTypeChooserCanEMail = Model.LastErrorCode switch
                        {
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.Ok => true,
                            LicenseActivationFailedException.LicenseActivationFailedErrorCode.NotBound or
                                LicenseActivationFailedException.LicenseActivationFailedErrorCode.NoDataProduced or
                                LicenseActivationFailedException.LicenseActivationFailedErrorCode.ActivationCodeWasSentAlreadyPerEMail or
                                LicenseActivationFailedException.LicenseActivationFailedErrorCode.LicenseDataWasAlreadyUsed or
                                LicenseActivationFailedException.LicenseActivationFailedErrorCode.CannotBindLicenseKeyToTheWantedProduct or
                                LicenseActivationFailedException.LicenseActivationFailedErrorCode.CannotBindLicenseKeyToTheWantedProductVersion => false,
                            _ => throw new ArgumentOutOfRangeException()
                        };
                    }

                    if (Model.ExitControlAtParent)
                    {
                        cancelButtonText = "Beenden";
                    }
                    break;
                }
                case LicensingWizardComponentStateMachineState.ManualActivation:
                    // Passes the typed activation code to the scratch manager on every update, so
                    // Next shows up only once that code activates the key; a wrong code keeps Next
                    // hidden.
                    previousButtonEnabled = false;
                    previousButtonVisible = false;

                    Model.TemporaryLicenseManager.SetActivationKey(Model.ActivationCode!);

                    manualActivationPage?.UpdateManualActivationPage(Model.TemporaryLicenseManager!);

                    nextButtonVisible = Model.TemporaryLicenseManager.IsLicenseKeyActivated;
                    nextButtonEnabled = Model.TemporaryLicenseManager.IsLicenseKeyActivated;

                    break;
                // With a usable license (activated, or no activation required) automatic mode
                // closes at once; otherwise Next is offered to restart at the activation chooser
                // and cancel reads "Beenden".
                case LicensingWizardComponentStateMachineState.FinishedSuccess:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    this.cancelButtonText = "Schließen";

                    if (LicenseManager.Instance.IsLicenseKeyActivated || LicenseManager.Instance.IsActivationRequired is false)
                    {
                        nextButtonVisible = false;

                        if (Model.Automatic)
                        {
                            await WizardCancel();
                        }
                    }
                    else
                    {
                        nextButtonVisible = true;
                        nextButtonEnabled = true;
                        cancelButtonText = "Beenden";
                    }
                    break;
                // Same button logic as FinishedSuccess: Next appears only while the installed
                // license still needs activation, and WizardGotoNext then restarts with the
                // activation entry point.
                case LicensingWizardComponentStateMachineState.FinishedError:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    this.cancelButtonText = "Schließen";

                    if (LicenseManager.Instance.IsLicenseKeyActivated || LicenseManager.Instance.IsActivationRequired is false)
                    {
                        nextButtonVisible = false;

                        if (Model.Automatic)
                        {
                            await WizardCancel();
                        }
                    }
                    else
                    {
                        nextButtonVisible = true;
                        nextButtonEnabled = true;
                        cancelButtonText = "Beenden";
                    }
                    break;
                // Hides every button and closes; when WizardCancel itself led here, it now sees a
                // state other than ProcessingActivation and closes directly through coreClose.
                case LicensingWizardComponentStateMachineState.UserCancelled:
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
    /// Blazor runs this before OnParametersSetAsync, so _dataFilled is still false and updateUi
    /// returns without doing anything here.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        await updateUi();
    }

    /// <summary>
    /// Runs on every parameter update, but fillData acts only the first time, so later parameter
    /// changes do not reach the Model.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        fillData();

        await updateUi();
        
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Copies parameters into the Model once and takes snapshots of the license type before the
    /// wizard starts; for example, Automatic = true selects Automatic activation and false selects
    /// ManualByEMail.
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

        if (string.IsNullOrEmpty(UseLicenseKey) is false)
        {
            Model.TextEditLicenseKeyValue = UseLicenseKey;
        }

        Model.ActivationType = Automatic
            ? LicensingWizardComponentActivationType.Automatic
            : LicensingWizardComponentActivationType.ManualByEMail;

        // LicenseBefore and FreewareBefore are the "before" values that checkClearCache and
        // checkTerminate compare against; with no current version the type counts as Freeware.
        Model.LicenseBefore = LicenseManager.Instance.CurrentVersion?.VersionType ?? VersionTypes.Freeware;
        Model.FreewareBefore = LicenseManager.Instance.IsFreeware;

        Model.TemporaryLicenseManager = new ();
        Model.TemporaryLicenseManager.Initialize(MainHost.Instance);
    }

    /// <summary>
    /// Starts the state machine once, after the first render, when reference captures from
    /// renderBody may already be set.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            await initializeWithEntryPoint(Model.EntryPoint);
        }
    }

    /// <summary>
    /// Also used by WizardGotoNext to restart from FinishedError with the Activation entry point.
    /// </summary>
    private async Task initializeWithEntryPoint(LicensingWizardComponentEntryPointType entryPoint)
    {
        Model.EntryPoint = entryPoint;
        // Replaces the text box value with the installed key in upper case (null when no key is
        // installed).
        Model.TextEditLicenseKeyValue = LicenseManager.Instance.CurrentKey?.ToUpperInvariant();
        
        // The buy link is shown only when the current license type is Freeware.
        welcomePage?.SetBuyLinkVisibility(LicenseManager.Instance.CurrentVersion?.VersionType == VersionTypes.Freeware);
        
        // Licensing starts at the welcome page and Activation at the activation type chooser; any
        // other value throws.
        switch (Model.EntryPoint)
        {
            case LicensingWizardComponentEntryPointType.Licensing:
                await changeStateMachineTo(LicensingWizardComponentStateMachineState.WelcomePage);
                break;
            case LicensingWizardComponentEntryPointType.Activation:
                await changeStateMachineTo(LicensingWizardComponentStateMachineState.ActivationTypeChooser);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        await updateUi();
    }

    /// <summary>
    /// Single path for state changes: store the state, recompute buttons, re-render, and for
    /// ProcessingActivation also run the activation to its end.
    /// </summary>
    private async Task changeStateMachineTo(LicensingWizardComponentStateMachineState newState)
    {
        LicensingWizardComponentStateMachineState oldState = Model.CurrentState;

        Model.CurrentState = newState;
        
        await updateUi();
        await InvokeAsync(StateHasChanged);

        // Condition helps against race conditions
        if (newState != oldState && newState == LicensingWizardComponentStateMachineState.ProcessingActivation)
        {
            // This await covers the whole activation and the later move to FinishedSuccess or
            // FinishedError, so the caller resumes only after the wizard has reached a finished
            // page.
            await startProcessingActivation();
            
            await updateUi();
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Runs the blocking activation on the thread pool so the UI stays responsive, then continues
    /// on the caller's context to log any stored exception and pick the finished page.
    /// </summary>
    private async Task startProcessingActivation()
    {
        CancellationToken ct = _wantCancel.Token;
        await Task.Run(() => startProcessingActivationInternal(ct), ct);

        if (Model.ActivationErrorException != null)
        {
            LogAndTraceHelper.LogError(Model.ActivationErrorException, "Fehler beim Aktivieren.");
        }

        await doProcessAfterActivation();
    }
    
    /// <summary>
    /// Body of the pool-thread work; errors are converted into Model fields rather than thrown,
    /// unless no error text can be derived.
    /// </summary>
    private async Task startProcessingActivationInternal(CancellationToken ct)
    {
        // The pool thread does not carry the application culture, so it is applied here before any
        // localized messages are made.
        MainHost.Instance.ApplyCulture();

        try
        {
            ct.ThrowIfCancellationRequested();

            // Optional delay taken from a persisted setting; a value of zero or less skips it, and
            // the wait ends early when the token is cancelled.
            int delayMS = ConvertHelper.ToInt32(PersistanceHelper.RestoreValue("licensingWizardComponent.activation.delayMS"));
            if (delayMS > 0)
            {
                LogAndTraceHelper.LogInfo($"LicensingWizardComponent: Artificial delay of {delayMS} ms.");
                await Task.Delay(delayMS, ct);
            }

            // Both checks raise an exception when the connection is missing, and the catch below
            // turns it into the error page.
            InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für die Aktivierung Ihrer Lizenz müssen Sie mit dem Internet verbunden sein.", true, false);
            ProxyEnsurer.EnsureProxyConnected("Für die Aktivierung Ihrer Lizenz müssen Sie mit dem Internet verbunden sein.", false);

            // Reset before the attempt, so a run that throws nothing leaves Ok, while the catch
            // overwrites it with the failure's code.
            Model.LastErrorCode = LicenseActivationFailedException.LicenseActivationFailedErrorCode.Ok;

            // Passes this component as the callback, so progress, backend URL, proxy and extra
            // values come from the ILicensingCallback members below.
            LicenseManager.Instance.ActivateLicense(this);
            
            // Error fields are cleared only on confirmed activation; if ActivateLicense returns
            // without an exception but leaves the key unactivated, they keep their earlier values.
            if (LicenseManager.Instance.IsLicenseKeyActivated == true)
            {
                Model.ActivationError = false;
                Model.ActivationErrorText = string.Empty;
            }
        }
        catch (Exception exc)
        {
            LogAndTraceHelper.LogError(exc, "Fehler beim Aktivieren.");

            Model.ActivationErrorException = exc;
            Model.ActivationError = true;
            // GetExceptionText also reports the activation error code, which updateUi uses on the
            // chooser page to decide whether e-mail activation is offered.
            Model.ActivationErrorText = LicensingExceptionController.GetExceptionText(exc, false, out LicenseActivationFailedException.LicenseActivationFailedErrorCode ecode, true);
            Model.LastErrorCode = ecode;
            // Uses exact type equality, so only MustHaveInternetConnectionException itself, not a
            // subclass, preselects the e-mail option.
            Model.ActivationTypeChooserWantEMailRadioButton = exc.GetType() == typeof(MustHaveInternetConnectionException);

            if (Model.ActivationErrorText == null)
            {
                // With no text to show, the exception propagates out of Task.Run and surfaces at
                // the await in startProcessingActivation.
                throw;
            }
        }
        await Task.CompletedTask;
    }

    /// <summary>
    /// Called by LicenseManager during ActivateLicense, so it runs on the activation's pool thread
    /// and forwards each status text to the progress page if it is rendered.
    /// </summary>
    void ILicensingCallback.LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args)
    {
        processingActivationPage?.SetProgressText(args.Status);
    }

    /// <summary>
    /// The incoming url is ignored: a non-empty app setting wins, and a missing or empty one falls
    /// back to BackendHelper.BackendActivationServiceUrl.
    /// </summary>
    string ILicensingCallback.ReplaceDefaultBackendUrl(string url)
    {
        string? useUrl = ConfigurationManager.AppSettings["ws.url.licensingAndActivationService"];
        if (string.IsNullOrEmpty(useUrl) is false)
        {
            return useUrl;
        }
        else
        {
            return BackendHelper.BackendActivationServiceUrl;
        }
    }

    /// <summary>
    /// Activation requests use the same proxy as the application's other web service calls.
    /// </summary>
    System.Net.IWebProxy ILicensingCallback.GetProxy()
    {
        return WebServiceManager.Current.WebProxy;
    }

    /// <summary>
    /// Extra key/value data sent with the activation, built from the current project.
    /// </summary>
    Dictionary<string, string>? ILicensingCallback.GetAdditionalValues()
    {
        return LicensingValuesHelper.GetAdditionalValues(false, MainHost.Instance.Project, false);
    }

    /// <summary>
    /// Handles the popup closing by any route that skipped coreClose and turns it into a cancel.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (didOkOrCancel is false)
        {
            await WizardCancel();
        }
    }

    /// <summary>
    /// No page offers a way back: WelcomePage and FinishedError do nothing, and every other state
    /// throws.
    /// </summary>
    private Task WizardGotoPrev()
    {
        switch (Model.CurrentState)
        {
            case LicensingWizardComponentStateMachineState.WelcomePage:
                //no previous state
                break;
            case LicensingWizardComponentStateMachineState.ProcessingActivation:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case LicensingWizardComponentStateMachineState.ManualActivation:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case LicensingWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            case LicensingWizardComponentStateMachineState.FinishedError:
                // no previous state
                break;
            case LicensingWizardComponentStateMachineState.UserCancelled:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
            default:
                throw new ArgumentOutOfRangeException();
        }

        return Task.CompletedTask;
    }

    private async Task WizardGotoNext()
    {
        switch (Model.CurrentState)
        {
            case LicensingWizardComponentStateMachineState.WelcomePage:
            {
                // The helper can install a new key into LicenseManager.Instance and start storing
                // it, so moving to the next page has side effects.
                LicensingWizardComponentStateMachineState? afterState = getAppropriatePreparedPageAfterEntryPage();
                if (afterState != null)
                {
                    await changeStateMachineTo(afterState.Value);
                }
                break;
            }
            case LicensingWizardComponentStateMachineState.ProcessingActivation:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
            {
                LicensingWizardComponentStateMachineState? afterState = getAppropriatePreparedPageAfterActivationTypeChooserPage();
                if (afterState != null)
                {
                    await changeStateMachineTo(afterState.Value);
                }
                break;
            }
            case LicensingWizardComponentStateMachineState.ManualActivation:
            {
                LicensingWizardComponentStateMachineState? afterState = getAppropriatePreparedPageAfterManualActivation();
                if (afterState != null)
                {
                    await changeStateMachineTo(afterState.Value);
                }
                break;
            }
            case LicensingWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
            // Retries activation by restarting at the activation chooser, but only while the
            // installed key is still not activated.
            case LicensingWizardComponentStateMachineState.FinishedError:
            {
                if (LicenseManager.Instance.IsLicenseKeyActivated == false)
                {
                    await initializeWithEntryPoint(LicensingWizardComponentEntryPointType.Activation);
                }
                break;
            }
            case LicensingWizardComponentStateMachineState.UserCancelled:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Outside ProcessingActivation this closes directly with the current state; during activation
    /// it first cancels the worker, then passes through UserCancelled before closing.
    /// </summary>
    private async Task WizardCancel()
    {
        // Lets checkTerminate know it is being run within a closing handler.
        _insideClosingHandler = true;
        try
        {
            if (Model.CurrentState != LicensingWizardComponentStateMachineState.ProcessingActivation)
            {
                await coreClose(Model.CurrentState);
                return;
            }

            switch (Model.CurrentState)
            {
                case LicensingWizardComponentStateMachineState.WelcomePage:
                    _waitUntilCancelledHandle.Set();
                    goto case LicensingWizardComponentStateMachineState.ProcessingActivation;
                case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
                    _waitUntilCancelledHandle.Set();
                    goto case LicensingWizardComponentStateMachineState.ProcessingActivation;
                case LicensingWizardComponentStateMachineState.ManualActivation:
                    _waitUntilCancelledHandle.Set();
                    goto case LicensingWizardComponentStateMachineState.ProcessingActivation;
                case LicensingWizardComponentStateMachineState.FinishedSuccess:
                    _waitUntilCancelledHandle.Set();
                    goto case LicensingWizardComponentStateMachineState.ProcessingActivation;
                case LicensingWizardComponentStateMachineState.FinishedError:
                    _waitUntilCancelledHandle.Set();
                    goto case LicensingWizardComponentStateMachineState.ProcessingActivation;
                case LicensingWizardComponentStateMachineState.UserCancelled:
                    _waitUntilCancelledHandle.Set();
                    goto case LicensingWizardComponentStateMachineState.ProcessingActivation;
                case LicensingWizardComponentStateMachineState.ProcessingActivation:
                {
                    // Signals the activation task to stop and re-renders so the cancel click shows
                    // at once.
                    await _wantCancel.CancelAsync();
                    
                    await InvokeAsync(StateHasChanged);
                    
                    // Polls up to 5000 ms in 100 ms steps (at most 50 waits) while the handle
                    // reports a signal, and stops when the budget reaches zero.
                    int maxWaitTimeMS = 5000;
                    while (_waitUntilCancelledHandle.WaitOne(0))
                    {
                        if (maxWaitTimeMS <= 0)
                        {
                            break;
                        }

                        await Task.Delay(100);
                        maxWaitTimeMS -= 100;
                    }

                    // Keeps the pre-cancel state for the result; changeStateMachineTo runs
                    // updateUi, whose UserCancelled branch calls WizardCancel again, and coreClose
                    // then runs with prevState, which is ProcessingActivation here and so gives a
                    // Cancel result.
                    LicensingWizardComponentStateMachineState prevState = Model.CurrentState;
                    if (Model.CurrentState != LicensingWizardComponentStateMachineState.UserCancelled)
                    {
                        await changeStateMachineTo(LicensingWizardComponentStateMachineState.UserCancelled);
                        await InvokeAsync(StateHasChanged);
                    }

                    await coreClose(prevState);
                    break;
                }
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
    /// Sets didOkOrCancel before closing so OnPopupClosed and DisposeAsync do not close again;
    /// Model.Result is returned either way, as Ok only for FinishedSuccess with no activation
    /// error, so FinishedError or UserCancelled gives Cancel.
    /// </summary>
    private async Task coreClose(LicensingWizardComponentStateMachineState state)
    {
        didOkOrCancel = true;

        await BlazoredModal.CloseAsync(state is LicensingWizardComponentStateMachineState.FinishedSuccess && Model.ActivationError is false
            ? ModalResult.Ok(Model.Result)
            : ModalResult.Cancel(Model.Result));
    }

    /// <summary>
    /// With a valid scratch key, the key is installed and stored; re-entering the already installed
    /// key switches the entry point to Activation. The checks then run in order: activation needed
    /// from Licensing, or any Activation entry, leads to ProcessingActivation; a key that still
    /// needs activation leads to FinishedError with a "please activate" message; anything else
    /// leads to FinishedSuccess. For example, a new valid key that needs no activation ends on
    /// FinishedSuccess.
    /// </summary>
    private LicensingWizardComponentStateMachineState? getAppropriatePreparedPageAfterEntryPage()
    {
        if (Model.TemporaryLicenseManager?.IsLicenseKeyValid is true)
        {
            if (LicenseManager.Instance.CurrentKey == Model.TextEditLicenseKeyValue)
            {
                Model.EntryPoint = LicensingWizardComponentEntryPointType.Activation;
            }

            LicenseManager.Instance.SetLicenseKey(Model.TemporaryLicenseManager.CurrentKey!);
            doStoreLicense();
        }

        if (LicenseManager.Instance.IsActivationRequired && Model.EntryPoint == LicensingWizardComponentEntryPointType.Licensing)
        {
            return LicensingWizardComponentStateMachineState.ProcessingActivation;
        }
        if (Model.EntryPoint == LicensingWizardComponentEntryPointType.Activation)
        {
            return LicensingWizardComponentStateMachineState.ProcessingActivation;
        }
        if (LicenseManager.Instance is { IsLicenseKeyActivated: false, IsActivationRequired: true })
        {
            Model.ActivationErrorTitle = Resources.PleaseActivate;
            Model.ActivationErrorText = Resources.PleaseActivateInfo;
            return LicensingWizardComponentStateMachineState.FinishedError;
        }
        return LicensingWizardComponentStateMachineState.FinishedSuccess;
    }

    /// <summary>
    /// Commits the manual code only after the scratch manager confirms it; null means stay on the
    /// page, which matches updateUi hiding Next in that case.
    /// </summary>
    private LicensingWizardComponentStateMachineState? getAppropriatePreparedPageAfterManualActivation()
    {
        LicensingWizardComponentStateMachineState? retState = null;

        if (Model.TemporaryLicenseManager?.IsLicenseKeyActivated is true)
        {
            LicenseManager.Instance.SetActivationKey(Model.ActivationCode!);
            doStoreLicense();
            retState = LicensingWizardComponentStateMachineState.FinishedSuccess;
        }

        return retState;
    }

    /// <summary>
    /// Maps the chosen activation type to a page: Automatic leads to ProcessingActivation,
    /// ManualByEMail to ManualActivation, and any other value gives null so the wizard stays.
    /// </summary>
    private LicensingWizardComponentStateMachineState? getAppropriatePreparedPageAfterActivationTypeChooserPage()
    {
        LicensingWizardComponentStateMachineState? retState = null;
        
        if (Model.ActivationType == LicensingWizardComponentActivationType.Automatic)
        {
            retState = LicensingWizardComponentStateMachineState.ProcessingActivation;
        }
        if (Model.ActivationType == LicensingWizardComponentActivationType.ManualByEMail)
        {
            retState = LicensingWizardComponentStateMachineState.ManualActivation;
        }
        return retState;
    }

    /// <summary>
    /// Passed to the interactive pages as NeedUpdateUi so that typing a key or code recomputes the
    /// footer buttons.
    /// </summary>
    private async Task OnNeedUpdateUi()
    {
        await updateUi();
    }

    /// <summary>
    /// Decides whether leaving the wizard must end the application. Any activation error code first
    /// replaces the license with freeware. The check applies unless the parent handles exit and the
    /// license is both activated and valid. Inside it, the process exits if a non-freeware license
    /// turned into freeware or an error code was recorded; for example, FreewareBefore false with
    /// LastErrorCode NotBound ends the process. Otherwise it returns false outside a closing
    /// handler and null within one.
    /// </summary>
    private bool? checkTerminate()
    {
        LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate");

        if (Model.LastErrorCode != LicenseActivationFailedException.LicenseActivationFailedErrorCode.Ok)
        {
            LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
        }

        if (Model.ExitControlAtParent is false ||
            (LicenseManager.Instance.IsLicenseKeyActivated is false ||
             LicenseManager.Instance.IsLicenseKeyValid is false))
        {
            if (Model.FreewareBefore is false && LicenseManager.Instance.IsFreeware ||
                Model.LastErrorCode != LicenseActivationFailedException.LicenseActivationFailedErrorCode.Ok)
            {
                LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate: Close [1]");
                LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
                // Flags the host before Environment.Exit, which ends the process and does not
                // return.
                MainHost.Instance.ForcedApplicationExit = true;
                Environment.Exit(-1241);
            }
            LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate: Close [2]");
            if (_insideClosingHandler is false)
            {
                return false;
            }
            LogAndTraceHelper.LogInfo("LicensingWizardComponent: checkTerminate: Close [3]");
        }
        return null;
    }

    /// <summary>
    /// Refills the widget selection cache only when the license type differs from the snapshot
    /// taken in fillData, for example Freeware before and another type now.
    /// </summary>
    private void checkClearCache()
    {
        if (LicenseManager.Instance.CurrentVersion?.VersionType != Model.LicenseBefore)
        {
            MainHost.Instance.Project.WidgetSelectionCacheManager.Refill(false, wantCancel: default);
        }
    }

    /// <summary>
    /// Used by OnPopupClosing: in ProcessingActivation it cancels the worker, waits with the same
    /// bounded 5000 ms poll as WizardCancel and then moves to UserCancelled; in any other state it
    /// does nothing.
    /// </summary>
    private async Task checkStopActivationBackgroundWorker()
    {
        if (Model.CurrentState == LicensingWizardComponentStateMachineState.ProcessingActivation)
        {
            await _wantCancel.CancelAsync();
            
            await InvokeAsync(StateHasChanged);
            
            int maxWaitTimeMS = 5000;
            while (_waitUntilCancelledHandle.WaitOne(0))
            {
                if (maxWaitTimeMS <= 0)
                {
                    break;
                }

                await Task.Delay(100);
                maxWaitTimeMS -= 100;
            }
            await changeStateMachineTo(LicensingWizardComponentStateMachineState.UserCancelled);
        }
    }

    /// <summary>
    /// Persists the global license on the thread pool; callers do not wait for it, so the write may
    /// finish after the wizard has moved on or closed.
    /// </summary>
    private static void doStoreLicense()
    {
        ThreadPoolManager.Instance.QueueWorkItem("Storing license.", _ =>
        {
            LicenseManager.Instance.StoreLicenseToPersistentStorage();
        });
    }

    /// <summary>
    /// Runs after the activation task ends: a usable license (activated, or no activation required)
    /// is stored, and ActivationError alone picks FinishedSuccess or FinishedError.
    /// </summary>
    private async Task doProcessAfterActivation()
    {
        await updateUi();
        
        if (LicenseManager.Instance.IsLicenseKeyActivated || !LicenseManager.Instance.IsActivationRequired)
        {
            doStoreLicense();
        }

        await changeStateMachineTo(Model.ActivationError is false
            ? LicensingWizardComponentStateMachineState.FinishedSuccess
            : LicensingWizardComponentStateMachineState.FinishedError);
    }

    /// <summary>
    /// True while WizardCancel or OnPopupClosing runs, and read by checkTerminate; each handler
    /// resets it in a finally block.
    /// </summary>
    private bool _insideClosingHandler;



    /// <summary>
    /// Any close reason other than ApiCall counts as a user close. During manual activation that
    /// close is vetoed so a typed code is not lost; otherwise checkTerminate may end the process.
    /// Every close that is not vetoed then stops a running activation and refreshes the cache if
    /// the license type changed.
    /// </summary>
    private async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        LogAndTraceHelper.LogInfo($"LicensingWizardComponent.OnPopupClosing");

        _insideClosingHandler = true;
        try
        {
            if (e.CloseReason != PopupCloseReason.ApiCall)
            {
                LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: UserClosing");
                if (Model.CurrentState is LicensingWizardComponentStateMachineState.ManualActivation)
                {
                    LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: backgroundWorkerActivation.IsBusy");
                    e.Cancel = true;
                    return;
                }
                else
                {
                    LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: !backgroundWorkerActivation.IsBusy");

                    this.checkTerminate();
                }
            }
            else
            {
                LogAndTraceHelper.LogInfo("LicensingWizardComponent.OnPopupClosing: !UserClosing");
            }

            await this.checkStopActivationBackgroundWorker();

            this.checkClearCache();
        }
        finally
        {
            _insideClosingHandler = false;
        }
    }

    /// <summary>
    /// Teardown fallback: if the wizard was never closed through coreClose, runs the exit check and
    /// closes the modal as cancelled.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (didOkOrCancel is false)
        {
            this.checkTerminate();
            await coreClose(LicensingWizardComponentStateMachineState.UserCancelled);
        }
    }

    /// <summary>
    /// Hand-written render tree: sequence numbers are fixed per call site so Blazor's diffing can
    /// match frames between renders, and they must stay unique and unchanged when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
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
        // Closing can veto the close through PopupClosingEventArgs.Cancel; Closed fires after the
        // popup has gone.
        builder.AddComponentParameter(11, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
        builder.AddComponentParameter(12, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        // Each template ignores its IPopupElementInfo argument and returns one of the render
        // methods below as a RenderFragment.
        builder.AddAttribute(13, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderHeader));
        builder.AddAttribute(15, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
        builder.AddAttribute(40, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
        builder.CloseComponent();
    }

    private void renderHeader(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(14, "\n        NorvoFen-Lizenz aktivieren\n\t");
    }

    /// <summary>
    /// Renders the page for the current state, always passing the shared Model; only the
    /// interactive pages get NeedUpdateUi, and UserCancelled renders an empty container.
    /// </summary>
    private void renderBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "data-bs-theme", "light");

        switch (Model.CurrentState)
        {
            case LicensingWizardComponentStateMachineState.WelcomePage:
                builder.OpenComponent<LicensingWizardWelcomeComponent>(18);
                builder.AddComponentParameter(19, "Model", Model);
                builder.AddComponentParameter(20, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(21, page => welcomePage = (LicensingWizardWelcomeComponent)page);
                builder.CloseComponent();
                break;
            case LicensingWizardComponentStateMachineState.ProcessingActivation:
                builder.OpenComponent<LicensingWizardProcessingActivatingComponent>(22);
                builder.AddComponentParameter(23, "Model", Model);
                builder.AddComponentParameter(24, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(25, page => processingActivationPage = (LicensingWizardProcessingActivatingComponent)page);
                builder.CloseComponent();
                break;
            case LicensingWizardComponentStateMachineState.ActivationTypeChooser:
                builder.OpenComponent<LicensingWizardActivationTypeComponent>(26);
                builder.AddComponentParameter(27, "Model", Model);
                builder.AddComponentParameter(28, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(29, page => activationTypeChooserPage = (LicensingWizardActivationTypeComponent)page);
                builder.CloseComponent();
                break;
            case LicensingWizardComponentStateMachineState.ManualActivation:
                builder.OpenComponent<LicensingWizardManualActivationComponent>(30);
                builder.AddComponentParameter(31, "Model", Model);
                builder.AddComponentParameter(32, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
                builder.AddComponentReferenceCapture(33, page => manualActivationPage = (LicensingWizardManualActivationComponent)page);
                builder.CloseComponent();
                break;
            case LicensingWizardComponentStateMachineState.FinishedSuccess:
                builder.OpenComponent<LicensingWizardFinishedSuccessComponent>(34);
                builder.AddComponentParameter(35, "Model", Model);
                builder.AddComponentReferenceCapture(36, page => finishedSuccessPage = (LicensingWizardFinishedSuccessComponent)page);
                builder.CloseComponent();
                break;
            case LicensingWizardComponentStateMachineState.FinishedError:
                builder.OpenComponent<LicensingWizardFinishedErrorComponent>(37);
                builder.AddComponentParameter(38, "Model", Model);
                builder.AddComponentReferenceCapture(39, page => finishedErrorPage = (LicensingWizardFinishedErrorComponent)page);
                builder.CloseComponent();
                break;
            case LicensingWizardComponentStateMachineState.UserCancelled:
                break;
            default:
                throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Buttons appear in the order Previous, Next, Cancel; a false disabled attribute is left out
    /// by Blazor, so enabled buttons have no disabled attribute.
    /// </summary>
    private void renderFooter(RenderTreeBuilder builder)
    {
        if (previousButtonVisible)
        {
            builder.OpenElement(41, "button");
            builder.AddAttribute(42, "class", "btn btn-primary zp-btn-wizard");
            builder.AddAttribute(43, "disabled", !previousButtonEnabled);
            builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoPrev));
            builder.AddMarkupContent(45, "<i class=\"bi bi-chevron-left\"></i> Zurück\n\t\t\t");
            builder.CloseElement();
        }

        if (nextButtonVisible)
        {
            builder.OpenElement(46, "button");
            builder.AddAttribute(47, "class", "btn btn-primary zp-btn-wizard");
            builder.AddAttribute(48, "disabled", !nextButtonEnabled);
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoNext));
            builder.AddMarkupContent(50, "\n\t\t\t\tWeiter <i class=\"bi bi-chevron-right\"></i>");
            builder.CloseElement();
        }

        if (cancelButtonVisible)
        {
            builder.OpenElement(51, "button");
            builder.AddAttribute(52, "class", "btn btn-secondary");
            builder.AddAttribute(53, "disabled", !cancelButtonEnabled);
            // Cancel always goes through WizardCancel, which either closes at once or first stops
            // a running activation.
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardCancel));
            builder.AddContent(55, cancelButtonText);
            builder.CloseElement();
        }
    }
}
