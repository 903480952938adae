/*
 * Shows a modal that runs the SEO check for PageId once after the first render and reports
 * progress through ISeoCheckProcessorOwner. A small state field decides whether closing the popup
 * cancels the running check or just closes the dialog. StartProcessing signals
 * _waitUntilCancelledHandle when it ends, so CancelProcessing can wait for the run to stop before
 * closing. The didOkOrCancel flag keeps the dialog from being closed twice when the cancel and the
 * run's own catch both reach a close. ShowSeoCheck opens the component as a modal and returns its
 * result.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using CurrieTechnologies.Razor.Clipboard;

using DevExpress.Blazor; // IPopupElementInfo

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Pages;
using NorvoFen.Main.Pages.UI.SeoCheck;
using NorvoFen.Main.Pages.UI.SeoCheck.BusinessLogic;
using NorvoFen.Main.Pages.UI.SeoCheck.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.UI.WinForm;

namespace NorvoFen.Main.Pages.UI.SeoCheck;

public sealed partial class SeoCheckComponent : RalvenorComponentBase, ISeoCheckProcessorOwner
{
    [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;
    [Inject] private MainFormContext Context { get; set; } = null!;

    [Parameter]
    public int PageId { get; set; }

    private readonly CancellationTokenSource _wantCancel = new();

    /// <summary>
    /// The state decides what closing does: only PerformingSeoCheck turns a close into a cancel,
    /// and only SeoCheckFinished lets the cancel button close at once.
    /// </summary>
    enum StateMachineState { PerformingSeoCheck, SeoCheckFinished, UserCancelled, ErrorOccurred }

    private StateMachineState currentState;

    private const string defaultProgressText = "SEO-Check läuft…";
    private const string defaultTitleCaption = "SEO-Check";
    private const string defaultCancelButtonText = "Abbrechen";
    private SeoCheckResultsModel results = null!;
    private bool didOkOrCancel;
    private string titleCaption = defaultTitleCaption;
    private string progressText = defaultProgressText;
    private string cancelButtonText = defaultCancelButtonText;

    /// <summary>
    /// The handle is reset when a run starts and set in its finally block, so it is signalled once
    /// per run whether that run ends normally, by cancel or by error.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            await StartProcessing();
        }
    }

    private async Task StartProcessing()
    {
        // Reset first so a rerun does not pass on the signal left by the previous run.
        _waitUntilCancelledHandle.Reset();
        try
        {
                currentState = StateMachineState.PerformingSeoCheck;

            titleCaption = defaultTitleCaption;
            progressText = defaultProgressText;
            cancelButtonText = defaultCancelButtonText;
            await InvokeAsync(StateHasChanged);

            // The state becomes SeoCheckFinished only if Process returns without throwing.
            results = await new SeoCheckProcessor(this).Process(PageId);

            currentState = StateMachineState.SeoCheckFinished;

            cancelButtonText = "Schließen";

            await InvokeAsync(StateHasChanged);
        }
        catch (OperationCanceledException)
        {
            titleCaption = defaultTitleCaption;
            progressText = "Update-Prüfung abgebrochen.";
            cancelButtonText = "Schließen";
            await InvokeAsync(StateHasChanged);
            // Set before closing so CancelProcessing, which is waiting on the handle, returns
            // instead of closing the modal a second time.
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
            return;
        }
        catch (Exception ex)
        {
            // On error the dialog stays open with the message, and the ErrorOccurred state lets
            // the popup close normally.
            LogAndTraceHelper.LogError(ex, "Error during SEO check.");
            titleCaption = defaultTitleCaption;
            cancelButtonText = "Schließen";
            progressText = "Fehler beim SEO-Check: " + ex.Message;

            currentState = StateMachineState.ErrorOccurred;
            await InvokeAsync(StateHasChanged);
            return;
        }
        finally
        {
            _waitUntilCancelledHandle.Set();
        }
    }

    private async Task CancelProcessing()
    {
        // Once a cancel has been requested, any further call does nothing.
        if (_wantCancel.IsCancellationRequested)
        {
            return;
        }

        // After a finished run the button only closes the dialog; there is nothing to cancel.
        if (currentState == StateMachineState.SeoCheckFinished)
        {
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
            return;
        }

        progressText = CancellingProgressText;
        await _wantCancel.CancelAsync();
        await InvokeAsync(StateHasChanged);
        // Waits until StartProcessing's finally sets the handle, so the close happens after the
        // run has stopped.
        await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
            _waitUntilCancelledHandle,
            nameof(SeoCheckComponent));

        // The cancel catch in StartProcessing may already have closed the modal.
        if (didOkOrCancel)
            return;

        currentState = StateMachineState.UserCancelled;

        progressText = "SEO-Check abgebrochen.";
        cancelButtonText = string.Empty;
        await InvokeAsync(StateHasChanged);
        this.didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }

    private const string CancellingProgressText = "Wird abgebrochen…";

    /// <summary>
    /// Handles the popup closing event and invokes the cancellation process only if the
    /// popup is closed by the user.
    /// </summary>
    private Task OnPopupClosing(PopupClosingEventArgs e)
    {
        // Only process closing if the user initiated it
        if (e.CloseReason != default(PopupCloseReason))
        {
            // Closing is intercepted only during a run; in every other state the popup closes at
            // once.
            if ((int)currentState == (int)StateMachineState.PerformingSeoCheck)
            {
                // The close is undone here, and CancelProcessing closes the modal itself once the
                // run has stopped.
                e.Cancel = true; // Do not close the popup yet
                          // We now need "await CancelProcessing();". To do this we need a fire & forget threat.
                BlazorFireAndForgetTaskRunner.Run($"{nameof(SeoCheckComponent)}.{nameof(CancelProcessing)}",
                    async _ => { await InvokeAsync(CancelProcessing); });
            }
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// ISeoCheckProcessorOwner interface implementation.
    /// </summary>
    Task ISeoCheckProcessorOwner.UpdateProgressText(string text)
    {
        // A null text is shown as empty.
        progressText = text ?? string.Empty;
        return InvokeAsync(StateHasChanged);
    }

    private async Task DoReRunSeoCheck()
    {
        await StartProcessing();
    }

    private async Task OnPopupClosed()
    {
        // Ensure that the user has cancelled the SEO check
        // if the popup is closed without clicking the cancel button.
        // This covers scenarios like pressing Alt+F4.
        if (!didOkOrCancel)
            await CancelProcessing();
    }
}

public static class SeoCheckComponentHelper
{
    public static async Task<ModalResult> ShowSeoCheck(this IModalService modal, int pageId)
    {
        ModalResult result = await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };

            var modalParameters = new ModalParameters();
            modalParameters.Add(nameof(SeoCheckComponent.PageId), pageId);

            // Each close path shown in the component closes with ModalResult.Ok(true), so that is
            // the result awaited here.
            IModalReference dialog = modal.Show<SeoCheckComponent>(string.Empty, modalParameters, options);
            ModalResult result1 = await dialog.Result;
            return result1;
        });
        return result;
    }
} // static class
// EOF.
