/*
 * Shows an available program update in a Blazored modal and lets the user either skip it or
 * download and launch the setup, after which the process exits. After the first render, a .NET
 * object reference is registered with JavaScript so the page can send messages such as closing,
 * retitling, opening URLs, logging and resizing. The `currentState` field decides what a close or
 * cancel means. In the decision state, closing records the ignored offers and dismisses the modal.
 * In the download state, closing cancels `_wantCancel` and waits for `_waitUntilCancelledHandle`,
 * which the work's `finally` blocks signal. `didOkOrCancel` records that the component already
 * closed the modal, so `OnPopupClosed` and `DisposeAsync` cancel only when it did not.
 */
using System.Diagnostics.CodeAnalysis;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ManualUpdating.Logic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using ZetaShortPaths;
using NorvoFen.CommonInterfaces;


namespace NorvoFen.Main.Program.AutomaticBackgroundUpdating;

public partial class AutomaticBackgroundUpdatingComponent : RalvenorComponentBase, IAsyncDisposable
{
    [CascadingParameter]
    BlazoredModalInstance BlazoredModal { get; set; } = default!;

    /// <summary>
    /// Token handed to the setup downloader; once it is cancelled, further `CancelProcessing` calls
    /// return at once.
    /// </summary>
    private readonly CancellationTokenSource _wantCancel = new();
    /// <summary>
    /// Signalled in the `finally` blocks of `StartProcessing` and `StartUpdating`;
    /// `CancelProcessing` waits on it so the modal closes only after the running work has unwound.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

    [ParameterAttribute]
    public UpdatePresentCheckResultWrapper ProgramUpdateCheckResult { get; set; } = null!;

    private string width = "var(--zp-popup-min-width)";
    private string height = "460px";

    private string titleCaption = "Prüfen auf Updates";
    private string progressText = "Update-Prüfung läuft…";
    private const string CancellingProgressText = "Wird abgebrochen…";
    private string cancelButtonText = "Abbrechen";

    private StateMachineState currentState = StateMachineState.ShowingProgamUpdateAvailableDecision;
    private string updateIFrameInfoUrl = null!;
    private enum StateMachineState
    {
        ShowingProgamUpdateAvailableDecision,
        DownloadingProgramUpdateSetupExe,
        UserCancelled,
        ErrorOccurred
    }

    private const string defaultProgressText = "Update-Prüfung läuft…";
    private const string defaultTitleCaption = "Prüfen auf Updates";
    private const string defaultCancelButtonText = "Abbrechen";

    /// <summary>
    /// Entry point for JavaScript through the reference registered in `OnAfterRenderAsync`. Field
    /// changes are pushed through `InvokeAsync(StateHasChanged)` because the call may arrive
    /// outside the renderer's dispatcher. Unknown messages are only logged.
    /// </summary>
    [JSInvokable("JsMessageReceivedFromAutomaticBackgroundUpdatingForm")]
    public void JsMessageReceivedFromAutomaticBackgroundUpdatingForm(string message, string data)
    {
        if (message.EqualsNoCase("Close"))
        {
            // Not awaited; the cancel runs on the renderer's dispatcher, so JavaScript gets its
            // reply without waiting for the modal to close.
            InvokeAsync(CancelProcessing);
        }
        else if (message.EqualsNoCase("SetTitle"))
        {
            // Null or empty data keeps the current title.
            titleCaption = string.IsNullOrEmpty(data) ? titleCaption : data;
            InvokeAsync(StateHasChanged);
        }
        else if (message.EqualsNoCase("SetOKButtonText"))
        {
        }
        else if (message.EqualsNoCase("OpenUrl"))
        {
            // Only absolute http or https URLs reach `ShellExecute`; for example, a `file:` URI or
            // a relative path is logged and ignored.
            if (Uri.TryCreate(data, UriKind.Absolute, out var uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                MainHost.Instance.ShellExecute(uri.AbsoluteUri);
            }
            else
            {
                LogAndTraceHelper.LogWarn($"[AutomaticBackgroundUpdatingComponent] Ignoring 'OpenUrl' with non-web URL '{data}'.");
            }
        }
        else if (message.EqualsNoCase("Log"))
        {
            LogAndTraceHelper.LogInfo("[AutomaticBackgroundUpdatingComponent] [Log] " + data);
        }
        else if (message.EqualsNoCase("ResizeWindow"))
        {
            // Malformed JSON makes Newtonsoft throw here. Only non-blank sizes replace the current
            // ones, so `{"Height":"600px"}` changes the height and keeps the width.
            var windowSize = JsonConvert.DeserializeObject<WindowSize?>(data ?? string.Empty);
            if (windowSize is not null)
            {
                if (!string.IsNullOrWhiteSpace(windowSize.Width))
                {
                    width = windowSize.Width;
                }
                if (!string.IsNullOrWhiteSpace(windowSize.Height))
                {
                    height = windowSize.Height;
                }
                InvokeAsync(StateHasChanged);
            }
        }
        else
        {
            LogAndTraceHelper.LogWarn($"[AutomaticBackgroundUpdatingComponent] Unknown message '{message}' received from JavaScript with data '{data}'.");
        }
    }

    DotNetObjectReference<AutomaticBackgroundUpdatingComponent> _objRef;

    [Inject]
    MainFormContext Context { get; set; } = null!;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        if (firstRender)
        {
            // Created once, before registration and before processing starts, so messages from the
            // page can already reach this instance; `DisposeAsync` releases it.
            _objRef = DotNetObjectReference.Create(this);
            await JSRuntime.InvokeVoidAsync("registerCallAutomaticBackgroundUpdatingMethod", _objRef);
            await StartProcessing();
        }
    }

    /// <summary>
    /// Set before every close the component starts itself, so `OnPopupClosed` and `DisposeAsync` do
    /// not run `CancelProcessing` a second time.
    /// </summary>
    bool didOkOrCancel = false;

    /// <summary>
    /// Cancellation closes the modal with `Ok(true)`. Any other exception switches to
    /// `ErrorOccurred` with a "Beenden" button and leaves the modal open.
    /// </summary>
    private async Task StartProcessing()
    {
        try
        {
            await startProcessingProgramUpdates();
        }
        catch (OperationCanceledException)
        {
            this.titleCaption = defaultTitleCaption;
            progressText = "Update-Prüfung abgebrochen.";
            await InvokeAsync(StateHasChanged);
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Error during update check.");
            this.titleCaption = defaultTitleCaption;
            this.progressText = "Fehler bei der Update-Prüfung: " + ex.Message;
            currentState = StateMachineState.ErrorOccurred;
            cancelButtonText = "Beenden";
            await InvokeAsync(StateHasChanged);
        }
        finally
        {
            // Releases a `CancelProcessing` call that may be waiting on the handle.
            _waitUntilCancelledHandle.Set();
        }
    }

    /// <summary>
    /// Filled from `GetOffers(withoutIgnored: true)`; either offer may be null, which the null
    /// checks below allow for.
    /// </summary>
    private ProgramUpdateOffer maintenanceOffer = null!;
    private ProgramUpdateOffer majorOffer = null!;
    /// <summary>
    /// Reset on each start; when set at the moment of skipping, the matching offer is saved as
    /// ignored.
    /// </summary>
    private bool ignoreMaintenance = false;
    private bool ignoreMajor = false;

    /// <summary>
    /// Does not download anything; it only prepares the decision view. A missing wrapper or result
    /// throws `InvalidDataException`, which `StartProcessing` shows as an error.
    /// </summary>
    private async Task startProcessingProgramUpdates()
    {
        currentState = StateMachineState.ShowingProgamUpdateAvailableDecision;
        titleCaption = "Programm-Update verfügbar";
        progressText = "Programm-Update verfügbar.";
        cancelButtonText = "Überspringen";
        var updatePresentCheckResult = ProgramUpdateCheckResult?.Result ?? throw new InvalidDataException("Der Update-Server hat kein Ergebnis geliefert.");
        (maintenanceOffer, majorOffer) = updatePresentCheckResult.GetOffers(withoutIgnored: true);
        ignoreMaintenance = false;
        ignoreMajor = false;
        // Prefers the maintenance offer's information URL, falls back to the major offer's, and is
        // null when neither exists.
        updateIFrameInfoUrl = maintenanceOffer?.UpdateInformationUrl ?? majorOffer?.UpdateInformationUrl;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Used with `Interlocked.Exchange` so that saving ignored offers and closing run only once,
    /// even when `Close` from JavaScript and a popup close both reach `CancelProcessing`.
    /// </summary>
    int dismissalStarted = 0;

    private async Task CancelProcessing()
    {
        // Once a download cancel has been requested, repeated calls do nothing.
        if (_wantCancel.IsCancellationRequested)
        {
            return;
        }

        if (currentState == StateMachineState.ShowingProgamUpdateAvailableDecision)
        {
            LogAndTraceHelper.LogInfo("User did NOT want to download the available " +
                $"update for client with version „{ManualProgramUpdateCheckingProcessor.GetUpdateCheckVersion()}“.");
            if (Interlocked.Exchange(ref dismissalStarted, 1) != 0)
                return;

            if (ignoreMaintenance && maintenanceOffer != null)
            {
                // The maintenance offer is saved with `false` and the major offer with `true`.
                maintenanceOffer.SaveIgnoredOffer(false);
            }
            if (ignoreMajor && majorOffer != null)
            {
                majorOffer.SaveIgnoredOffer(true);
            }

            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
        }
        else
        {
            // User wants to cancel an ongoing download or update process.
            progressText = CancellingProgressText;
            // Download path: the token is cancelled first, and the component then waits so the
            // close happens only after `StartUpdating` has passed its `finally` and set the
            // handle.
            await _wantCancel.CancelAsync();
            await InvokeAsync(StateHasChanged);

            await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
                _waitUntilCancelledHandle,
                nameof(AutomaticBackgroundUpdatingComponent));

            currentState = StateMachineState.UserCancelled;

            progressText = "Update-Download abgebrochen.";
            cancelButtonText = "";
            await InvokeAsync(StateHasChanged);

            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
        }
    }

    /// <summary>
    /// A close that the user starts during the decision or download state is cancelled and routed
    /// through `CancelProcessing` instead. Programmatic closes, and closes in the error or
    /// cancelled states, go through unchanged.
    /// </summary>
    private Task OnPopupClosing(PopupClosingEventArgs e)
    {
        if (e.CloseReason != PopupCloseReason.Programmatically && currentState is
            StateMachineState.DownloadingProgramUpdateSetupExe or
            StateMachineState.ShowingProgamUpdateAvailableDecision)
        {
            e.Cancel = true;
            BlazorFireAndForgetTaskRunner.Run(nameof(AutomaticBackgroundUpdatingComponent) + ".CancelProcessing", async _ =>
            {
                await InvokeAsync(CancelProcessing);
            });
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Allowed only from the decision state; any other state throws `InvalidOperationException`
    /// before anything is downloaded.
    /// </summary>
    private async Task StartUpdating(ProgramUpdateOffer selectedOffer)
    {
        if (currentState != StateMachineState.ShowingProgamUpdateAvailableDecision)
        {
            throw new InvalidOperationException($"Unexpected state: '{currentState}'.");
        }

        currentState = StateMachineState.DownloadingProgramUpdateSetupExe;
        progressText = "Update-Setup wird heruntergeladen…";
        cancelButtonText = "";
        await InvokeAsync(StateHasChanged);

        // Reset before the download so a concurrent cancel waits for this download's `finally`,
        // not for an earlier signal.
        _waitUntilCancelledHandle.Reset();
        try
        {
            var setupDownloader = new ManualSetupDownloadingProcessor(Context, null);
            var downloadResult = await setupDownloader.StartProcessingAsync(
                selectedOffer,
                _wantCancel.Token,
                async (message, ct) =>
                {
                    // Checking the token first turns a cancel into an
                    // `OperationCanceledException`, handled below by closing the modal.
                    ct.ThrowIfCancellationRequested();
                    await InvokeAsync(() =>
                    {
                        // A null or empty message falls back to the default progress text.
                        progressText = message.IfNullOrEmpty(defaultProgressText) ?? defaultProgressText;
                        StateHasChanged();
                    });
                });

            // In UI tests the installer is not run, so the modal closes and the process keeps
            // running.
            if (downloadResult.InstallerSuppressedForUiTest)
            {
                didOkOrCancel = true;
                await BlazoredModal.CloseAsync(ModalResult.Ok(true));
                return;
            }
            else if (!downloadResult.InstallerStarted)
            {
                // The modal stays open in the error state and shows that the download page was
                // opened instead.
                currentState = StateMachineState.ErrorOccurred;
                progressText = "Das Setup konnte nicht gestartet werden. Die Download-Seite wurde geöffnet.";
                cancelButtonText = "Beenden";
                await InvokeAsync(StateHasChanged);
                return;
            }
        }
        catch (OperationCanceledException)
        {
            progressText = "Update-Download abgebrochen.";
            await InvokeAsync(StateHasChanged);
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
            return;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Error during setup update download.");
            this.progressText = "Fehler beim Download des Programm-Updates: " + ex.Message;
            currentState = StateMachineState.ErrorOccurred;
            cancelButtonText = "Beenden";
            await InvokeAsync(StateHasChanged);
            return;
        }
        finally
        {
            _waitUntilCancelledHandle.Set();
        }

        // generic update, no restart of program yet

        MainHost.Instance.ForcedApplicationExit = true;
        // Reached only after the installer has started; the process then ends with exit code
        // -1243, so the modal is never closed.
        NorvoFen.RuntimeTaskBarBuddy.TbbProcessHelper.EnsureStopped();
        Environment.Exit(-1243);
    }

    /// <summary>
    /// Sets the flag before cancelling so that the following `OnPopupClosed` does not also call
    /// `CancelProcessing`.
    /// </summary>
    async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// A close the component did not start itself is treated like a cancel.
    /// </summary>
    async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await CancelProcessing();
        }
    }

    /// <summary>
    /// Cancels if the modal is still open, then unregisters the JavaScript callback and swallows
    /// any exception from that call before releasing the object reference.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await CancelProcessing();
        }

        try
        {
            await JSRuntime.InvokeVoidAsync("unregisterCallAutomaticBackgroundUpdatingMethod");
        }
        catch
        {
            // ignore
        }

        _objRef?.Dispose();
        _objRef = null;
    }

    /// <summary>
    /// Carries the update-check result into the component as a parameter; `Result` can be set only
    /// from within the assembly.
    /// </summary>
    public sealed class UpdatePresentCheckResultWrapper
    {
        internal UpdatePresentCheckResult Result { get; set; } = null!;
    }

    /// <summary>
    /// Shape of the `ResizeWindow` JSON payload; each value is used as-is as the popup's width or
    /// height string.
    /// </summary>
    private sealed class WindowSize
    {
        public string? Width { get; set; }
        public string? Height { get; set; }
    }
}
