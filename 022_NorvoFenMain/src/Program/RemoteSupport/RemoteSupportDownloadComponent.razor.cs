/*
 * Shows a modal that downloads and launches the remote support tool, or launches the tool directly
 * without a modal when it is already on disk. The component starts the download after its first
 * render and updates caption, spinner and button text as the state moves from Downloading to
 * completed, cancelled or error. It closes itself with Ok(true) on success or cancellation.
 * Cancel, close and dispose all go through CancelProcessing, which cancels the shared token source
 * and waits on an event that StartProcessing sets on every exit. didOkOrCancel keeps the modal
 * from being closed twice.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Program.RemoteSupport.Logic;
using NorvoFen.Main.Program.SettingsSystem.SettingTypes;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using ZetaShortPaths;

namespace NorvoFen.Main.Program.RemoteSupport;

public sealed partial class RemoteSupportDownloadComponent : RalvenorComponentBase, IAsyncDisposable
{
    [CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }
    private readonly CancellationTokenSource _wantCancel = new();
    /// <summary>
    /// StartProcessing's finally sets this once, and as an AutoResetEvent it lets one waiting
    /// CancelProcessing through.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);
    private StateMachineState currentState = StateMachineState.Downloading;
    private string titleCaption = defaultTitleCaption;
    private string? progressText = defaultProgressText;
    private string cancelButtonText = defaultCancelButtonText;
    private bool useSpinner = true;
    private const string CancellingProgressText = "Wird abgebrochen…";
    private const string defaultProgressText = "Download läuft…";
    private const string defaultTitleCaption = "Fernwartung downloaden";
    private const string defaultCancelButtonText = "Abbrechen";
    private bool didOkOrCancel;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        if (firstRender)
        {
            // Starting only on the first render keeps later re-renders from launching a second
            // download.
            await StartProcessing();
        }
    }

    private async Task StartProcessing()
    {
        try
        {
            await startProcessingDownload();
            return;
        }
        catch (OperationCanceledException)
        {
            titleCaption = defaultTitleCaption;
            useSpinner = false;
            progressText = "Update-Prüfung abgebrochen.";
            await InvokeAsync(StateHasChanged);
            didOkOrCancel = true;
            // On cancellation the modal closes with the same Ok(true) result as a successful run.
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
            return;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Error during update check.");
            titleCaption = defaultTitleCaption;
            useSpinner = false;
            progressText = $"Fehler beim Download: {ex.Message}";
            // The error state leaves the modal open so the message stays visible, and no close is
            // called here.
            currentState = StateMachineState.ErrorOccurred;
            await InvokeAsync(StateHasChanged);
            return;
        }
        finally
        {
            // Signals a possibly waiting CancelProcessing on every exit path, including errors.
            _waitUntilCancelledHandle.Set();
        }
    }

    private async Task startProcessingDownload()
    {
        currentState = StateMachineState.Downloading;
        titleCaption = defaultTitleCaption;
        useSpinner = true;
        progressText = defaultProgressText;
        cancelButtonText = defaultCancelButtonText;
        await InvokeAsync(StateHasChanged);
        var remoteSupporDownloadingProcessorResult = await new RemoteSupportToolDownloadProcessor()
                .StartProcessingAsync(_wantCancel.Token,
                onProgress: async (message, ct) =>
                {
                    ct.ThrowIfCancellationRequested();
                    await InvokeAsync(() =>
                    {
                        useSpinner = true;
                        progressText = message.IfNullOrEmpty(defaultProgressText) ?? defaultProgressText;
                        StateHasChanged();
                    });
                });
        // Reached whenever the processor returns, including runs where it fell back to the online
        // command, because those errors come back in the result rather than as exceptions.
        currentState = StateMachineState.DownloadCompleted;
        useSpinner = false;
        progressText = "Download abgeschlossen.";
        cancelButtonText = string.Empty;
        await InvokeAsync(StateHasChanged);
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }

    private async Task CancelProcessing()
    {
        // Later calls from the closing handler, the closed handler or DisposeAsync return here
        // after the first one.
        if (_wantCancel.IsCancellationRequested)
        {
            return;
        }

        progressText = CancellingProgressText;
        await _wantCancel.CancelAsync();
        await InvokeAsync(StateHasChanged);
        // Waits for StartProcessing to signal, or for the helper's timeout, before checking
        // whether the processing side already closed the modal.
        await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(_waitUntilCancelledHandle, nameof(RemoteSupportDownloadComponent));

        // The completion and cancellation branches of StartProcessing both set this flag and close
        // the modal themselves, so only the error path or a timeout continues below.
        if (didOkOrCancel)
            return;

        currentState = StateMachineState.UserCancelled;
        useSpinner = false;
        progressText = "Download abgebrochen.";
        cancelButtonText = string.Empty;
        await InvokeAsync(StateHasChanged);
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }

    private Task OnPopupClosing(PopupClosingEventArgs e)
    {
        // Only blocks closing while a download runs. CloseReason None passes through, and any
        // other state closes normally.
        if (e.CloseReason != PopupCloseReason.None && currentState == StateMachineState.Downloading)
        {
            e.Cancel = true;

            // The handler returns at once and the cancellation runs through InvokeAsync, so the
            // closing event is not held up while cancellation completes.
            BlazorFireAndForgetTaskRunner.Run(nameof(RemoteSupportDownloadComponent) + ".CancelProcessing", async _ =>
            {
                await InvokeAsync(CancelProcessing);
            }, CancellationToken.None);
        }

        return Task.CompletedTask;
    }

    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await CancelProcessing();
        }
    }

    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await CancelProcessing();
        }
    }

    private enum StateMachineState
    {
        Downloading = 0,
        DownloadCompleted = 1,
        UserCancelled = 2,
        ErrorOccurred = 3
    }

}

public static class RemoteSupportDownloadComponentHelper
{
    public static async Task<ModalResult> ShowRemoteSupportComponent(this IModalService modal)
    {
        var remoteSupportToolDownloadProcessor = new RemoteSupportToolDownloadProcessor();
        // When an executable is already present, no modal is shown and the result is Ok without
        // data.
        if (remoteSupportToolDownloadProcessor.IsPresentLocally())
        {
            remoteSupportToolDownloadProcessor.StartLocally();
            return ModalResult.Ok();
        }
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            ModalOptions MODAL_OPTIONS = new ModalOptions { UseCustomLayout = true };
            ModalParameters parameters = new();
            var moddalRef = modal.Show<RemoteSupportDownloadComponent>(string.Empty, parameters, MODAL_OPTIONS);
            var result = await moddalRef.Result;
            return result;
        });
    }
}
