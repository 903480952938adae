using Blazored.Modal;
using Blazored.Modal.Services;
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using ZetaShortPaths.Encoding;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using System.Threading;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Shared;
using System.Linq;
using DevExpress.Blazor;
using ZetaShortPaths;
using System.Runtime.InteropServices;
using NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeTaskBarBuddy;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;


namespace NorvoFen.Main.MainMaui.Components.Program.AutomaticBackgroundUpdating;

/// <summary>
/// Modal that offers a program update, downloads and starts the setup, or records a skipped
/// version; it closes itself through the cascading Blazored modal.
/// </summary>
public class AutomaticBackgroundUpdatingComponent : RalvenorComponentBase, IAsyncDisposable
{
    public sealed class UpdatePresentCheckResultWrapper
    {
        internal ServiceReferenceCheckUpdate.UpdatePresentCheckResult Result { get; set; }
    }

    enum StateMachineState
    {
        ShowingProgamUpdateAvailableDecision,
        DownloadingProgramUpdateSetupExe,
        UserCancelled,
        ErrorOccurred
    };

    StateMachineState currentState = StateMachineState.ShowingProgamUpdateAvailableDecision;
    const string defaultProgressText = "Update-Prüfung läuft…";
    const string defaultTitleCaption = "Prüfen auf Updates";
    const string defaultCancelButtonText = "Abbrechen";

    readonly CancellationTokenSource _wantCancel = new CancellationTokenSource();
    /// <summary>
    /// Set whenever processing finishes, so CancelProcessing can wait for the running work to stop.
    /// </summary>
    readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);
    string? updateIFrameInfoUrl;
    string? updateButtonText;
    string titleCaption = defaultTitleCaption;
    string progressText = defaultProgressText;
    string cancelButtonText = defaultCancelButtonText;
    /// <summary>
    /// Becomes true once the modal has been closed on purpose, so closing the popup or disposing
    /// does not run cancellation a second time.
    /// </summary>
    bool didOkOrCancel = false;


    [CascadingParameter]
    BlazoredModalInstance BlazoredModal { get; set; }

    [Inject]
    MainFormContext Context { get; set; }

    [Parameter]
    public UpdatePresentCheckResultWrapper? ProgramUpdateCheckResult { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            await StartProcessing();
        }
    }

    async Task StartProcessing()
    {
        try
        {
            await startProcessingProgramUpdates();
        }
        catch (OperationCanceledException)
        {
            titleCaption = defaultTitleCaption;
            progressText = "Update-Prüfung abgebrochen.";
            await InvokeAsync(StateHasChanged);
            // Set before CloseAsync so the Closed handler and DisposeAsync skip CancelProcessing.
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));

            return;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, $"Error during update check.");
            titleCaption = defaultTitleCaption;
            progressText = "Fehler bei der Update-Prüfung: " + ex.Message;
            currentState = StateMachineState.ErrorOccurred;
            await InvokeAsync(StateHasChanged);

            return;
        }
        finally
        {
            // Signalled on every exit path, including errors, so a pending cancel does not wait
            // the full timeout.
            _ = _waitUntilCancelledHandle.Set();
        }
    }

    async Task startProcessingProgramUpdates()
    {
        currentState = StateMachineState.ShowingProgamUpdateAvailableDecision;
        titleCaption = "Programm-Update verfügbar";
        progressText = "Programm-Update verfügbar.";
        cancelButtonText = "Überspringen";

        await InvokeAsync(StateHasChanged);

        updateIFrameInfoUrl = ProgramUpdateCheckResult?.Result?.UpdateInformationUrl;
        // The button caption can come from the server's custom values, matched by key without
        // regard to case; a null or blank value falls back to the default text.
        updateButtonText = (ProgramUpdateCheckResult?.Result?.CustomValues?.FirstOrDefault(v => v.Key != null && v.Key.EqualsNoCase("updateAvailableMessageBox.okButton.text"))?.Value).IfNullOrWhiteSpace("Update installieren");
    }

    async Task CancelProcessing()
    {
        if (currentState == StateMachineState.ShowingProgamUpdateAvailableDecision)
        {
            LogAndTraceHelper.LogInfo($"User did NOT want to download the available " +
                $"update for client with version „{ManualProgramUpdateCheckingProcessor.GetUpdateCheckVersion()}“.");

            // Skipping at the decision stage stores the offered version number, so later
            // notifications can be limited to newer versions.
            PersistanceHelper.SaveValue("updateNotifyIfGreaterThan", ProgramUpdateCheckResult?.Result?.NewVersionNumber);
        }

        await _wantCancel.CancelAsync();
        await InvokeAsync(StateHasChanged);

        // The wait is capped at 5000 ms in 100 ms steps, which is at most 50 polls.
        var maxWaitTimeMS = 5000;

        // WaitOne(0) only tests the handle. It returns true while the handle is set; an
        // AutoResetEvent clears itself on a successful wait.
        while (_waitUntilCancelledHandle.WaitOne(0))
        {
            if (maxWaitTimeMS <= 0)
            {
                break;
            }

            await Task.Delay(100);
            maxWaitTimeMS -= 100;
        }

        currentState = StateMachineState.UserCancelled;
        progressText = "Update-Download abgebrochen.";
        cancelButtonText = "";

        await InvokeAsync(StateHasChanged);

        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }

    async Task StartUpdating()
    {
        // The update can start only from the decision state; a second click after the download has
        // begun throws.
        if (currentState != StateMachineState.ShowingProgamUpdateAvailableDecision)
        {
            throw new InvalidOperationException($"Unexpected state: '{currentState}'.");
        }

        currentState = StateMachineState.DownloadingProgramUpdateSetupExe;
        progressText = "Update-Setup wird heruntergeladen…";
        cancelButtonText = "";

        await InvokeAsync(StateHasChanged);

        // Cleared before the download so its own finally block marks when it completes.
        _waitUntilCancelledHandle.Reset();

        try
        {
            var processor = new ManualSetupDownloadingProcessor(Context);
            await processor.StartProcessingAsync(ProgramUpdateCheckResult?.Result?.DirectDownloadUrl, _wantCancel.Token, async (message, ct) =>
            {
                // Each progress report checks cancellation, so a cancel ends the download at the
                // next message.
                ct.ThrowIfCancellationRequested();

                await InvokeAsync(() =>
               {
                   progressText = message.IfNullOrEmpty(defaultProgressText);
                   StateHasChanged();
               });
            });
        }
        catch (OperationCanceledException)
        {
            progressText = "Update-Download abgebrochen.";

            await InvokeAsync(StateHasChanged);

            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Error during setup update download.");
            progressText = "Fehler beim Download des Programm-Updates: " + ex.Message;
            currentState = StateMachineState.ErrorOccurred;
            await InvokeAsync(StateHasChanged);

            return;
        }
        finally
        {
            _ = _waitUntilCancelledHandle.Set();
        }

        // Reached only after a successful download. The flag is set and the task-bar helper is
        // stopped before the process exits with code -1243.
        MainHost.Instance.ForcedApplicationExit = true;
        TbbProcessHelper.EnsureStopped();
        Environment.Exit(-1243);
    }

#pragma warning disable CA1822
    /// <summary>
    /// Also runs when the user closes the popup through its close button, which counts as a skip or
    /// a cancel.
    /// </summary>
    async Task OnPopupClosed()
    {
        if (didOkOrCancel == false)
        {
            await CancelProcessing();
        }
    }

#pragma warning restore CA2215

    /// <summary>
    /// Disposing without an explicit close runs the same cancellation, including saving the skipped
    /// version.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (didOkOrCancel == false)
        {
            await CancelProcessing();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", false);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        builder.AddComponentParameter(6, "Width", "var(--zp-popup-min-width)");
        builder.AddComponentParameter(7, "Height", "360");
        builder.AddComponentParameter(8, "AllowDrag", true);
        builder.AddComponentParameter(9, "Scrollable", true);
        builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(11, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

        builder.AddAttribute(12, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
        {
            header.AddContent(13, titleCaption);
        }));

        builder.AddAttribute(14, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
        {
            body.OpenElement(15, "div");
            body.AddAttribute(16, "data-bs-theme", "light");

            if (currentState == StateMachineState.ShowingProgamUpdateAvailableDecision)
            {
                body.OpenElement(17, "iframe");
                body.AddAttribute(18, "src", updateIFrameInfoUrl);
                body.AddAttribute(19, "style", "width: 100%; height: 100%; border: none;");
                body.CloseElement();
            }
            else
            {
                body.OpenComponent<Loading>(20);
                body.AddComponentParameter(21, "AlternativeText", progressText);
                body.CloseComponent();
            }

            body.CloseElement();
        }));

        builder.AddAttribute(22, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
        {
            // After cancellation is requested the footer shows only a disabled button, so no
            // further action can be started.
            if (_wantCancel.IsCancellationRequested)
            {
                footer.AddMarkupContent(23, "<button class=\"btn btn-primary\" disabled>Wird abgebrochen</button>");
                return;
            }

            if (currentState == StateMachineState.ShowingProgamUpdateAvailableDecision)
            {
                footer.OpenElement(24, "button");
                footer.AddAttribute(25, "class", "btn btn-primary");
                footer.AddAttribute(26, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, StartUpdating));
                footer.AddContent(27, updateButtonText);
                footer.CloseElement();
            }

            if (!string.IsNullOrEmpty(cancelButtonText))
            {
                footer.OpenElement(28, "button");
                footer.AddAttribute(29, "class", "btn btn-secondary");
                footer.AddAttribute(30, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CancelProcessing));
                footer.AddContent(31, cancelButtonText);
                footer.CloseElement();
            }
        }));

        builder.CloseComponent();
    }
}
