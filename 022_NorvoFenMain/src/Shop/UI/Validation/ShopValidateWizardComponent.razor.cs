/*
 * Runs a shop validation on a background thread once the modal has first rendered, then shows the
 * findings in a grid where the user can open, fix or read the details of each item. The flow is
 * tracked in currentState: Processing, then FinishedResults, FinishedSuccess, FinishedError or
 * UserCancelled. A user close during processing is blocked and becomes a confirmed cancel that
 * signals processingCts. The validation run then closes the modal itself. CloseAsync, guarded by
 * didOkOrCancel, cancels the modal at most once, whether reached from cancellation, the popup
 * closing or disposal.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Validation;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Shop.UI.Validation;

public sealed partial class ShopValidateWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
    private const string CancellingProgressText = "Wird abgebrochen…";

    private DxGrid? grid;

    /// <summary>
    /// Owned by this component. It is replaced on each run and disposed of in DisposeAsync.
    /// </summary>
    private CancellationTokenSource? processingCts;

    /// <summary>
    /// Completed both in StartValidationAsync's finally block and in DisposeAsync. TrySetResult
    /// makes whichever comes second a no-op.
    /// </summary>
    private TaskCompletionSource<bool>? processingFinishedTcs;

    /// <summary>
    /// Set only by CloseAsync. Every later close request returns early once it is true.
    /// </summary>
    private bool didOkOrCancel;

    /// <summary>
    /// Set when the user confirms cancelling, before the token is cancelled, so a run that finishes
    /// in between still ends as cancelled.
    /// </summary>
    private bool closeOnCancel;

    private bool started;

    /// <summary>
    /// Consumed by the next OnAfterRenderAsync, because the grid can only focus rows it has already
    /// rendered.
    /// </summary>
    private bool focusFirstResultAfterRender;

    /// <summary>
    /// Prevents repeated close attempts from stacking several confirmation boxes.
    /// </summary>
    private bool insideClosingHandler;

    private ShopValidateWizardComponentState currentState;

    private List<ShopValidationResultItem> resultItems = new();

    private ShopValidationResultItem? selectedItem;

    private string processingText = "Shop wird überprüft…";

    private string? processingErrorText;

    private string? processingErrorDetails;

    private bool detailsVisible;

    private string? detailsText;

    [CascadingParameter]
    private BlazoredModalInstance? BlazoredModal { get; set; }

    [Inject]
    private IModalService Modal { get; set; } = default!;

    private bool isProcessing => currentState == ShopValidateWizardComponentState.Processing;

    private bool canShowDetails => selectedItem != null && !string.IsNullOrWhiteSpace(selectedItem.Description);

    private bool canGoto => selectedItem?.GotoOrOpenAction != null;

    private bool canFix => selectedItem?.FixAction != null;

    /// <summary>
    /// Validation starts after the first render, so the processing view is already visible. The
    /// await lasts for the whole run, with intermediate renders coming from StateHasChanged.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender && !started)
        {
            started = true;

            await StartValidationAsync();

            return;
        }

        if (!focusFirstResultAfterRender)
        {
            return;
        }

        // Cleared before focusing so that re-renders do not repeat the focus.
        focusFirstResultAfterRender = false;

        if (grid != null && resultItems.Count > 0)
        {
            grid.SetFocusedRowIndex(0);
        }
    }

    private async Task StartValidationAsync()
    {
        // Every per-run field is reset so a restarted run begins empty and in Processing.
        closeOnCancel = false;
        processingErrorText = null;
        processingErrorDetails = null;
        processingText = "Shop wird überprüft…";

        selectedItem = null;
        resultItems = new();
        currentState = ShopValidateWizardComponentState.Processing;

        // The previous source is disposed of before being replaced.
        processingCts?.Dispose();
        processingCts = new CancellationTokenSource();
        // RunContinuationsAsynchronously stops awaiters' continuations from running inline on the
        // thread that completes it.
        processingFinishedTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        var ct = processingCts.Token;

        // Renders the Processing state before the background work begins.
        await InvokeAsync(StateHasChanged);

        try
        {
            // Task.Run moves the synchronous validator off the renderer's thread. Passing ct also
            // skips the task if cancellation came first.
            var result = await Task.Run(
                () => validateInternal(ct),
                ct);

            // The validator can return normally after a cancel request. This check routes that
            // case, and a confirmed cancel, to closing instead of showing results.
            if (ct.IsCancellationRequested || closeOnCancel)
            {
                await changeStateToCancelled();

                return;
            }

            resultItems = result.Items.ToList();
            selectedItem = resultItems.FirstOrDefault();
            focusFirstResultAfterRender = selectedItem != null;
            // For example, three items select and focus the first one and give FinishedResults,
            // while zero items give FinishedSuccess.
            currentState = resultItems.Count > 0
                ? ShopValidateWizardComponentState.FinishedResults
                : ShopValidateWizardComponentState.FinishedSuccess;
        }
        catch (Exception ex) when (ex.IsOperationCanceledException() || ct.IsCancellationRequested)
        {
            await changeStateToCancelled();

            return;
        }
        catch (Exception ex)
        {
            // Any exception not treated as cancellation above ends here as FinishedError.
            LogAndTraceHelper.LogError(ex, "Fehler beim Validieren des Shops.");

            // The fallback chain is the intelligent message, then ex.Message, then the type name,
            // then fixed text, so the shown error is never blank.
            processingErrorText = ex.GetMessageIntelligent();
            processingErrorDetails = ex.ToString();

            if (string.IsNullOrWhiteSpace(processingErrorText))
            {
                processingErrorText = ex.Message;
            }

            if (string.IsNullOrWhiteSpace(processingErrorText))
            {
                processingErrorText = ex.GetType().FullName ?? "Unbekannter Fehler";
            }

            currentState = ShopValidateWizardComponentState.FinishedError;
        }
        finally
        {
            // Placed in finally so it completes on success, error and the early cancelled returns
            // alike.
            processingFinishedTcs?.TrySetResult(true);
        }

        // The cancelled paths have already returned after closing, so this render shows either the
        // results or the error.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Runs on a thread-pool thread, so it applies the culture first. The token checks before and
    /// after Validate turn cancellation into an exception that the caller's filter treats as a
    /// cancel.
    /// </summary>
    private static ShopValidationResult validateInternal(CancellationToken ct)
    {
        MainHost.Instance.ApplyCulture();

        ct.ThrowIfCancellationRequested();

        var information = new ShopValidationInformation
        {
            Context = MainHost.Instance.ShopContext,
            Cancelable = ct.ToCancelable(),
            ActionContext = ShopValidationActionContext.BlazorModal
        };

        var result = ShopValidationController.Validate(information);

        ct.ThrowIfCancellationRequested();

        return result;
    }

    private async Task CancelProcessingAsync()
    {
        // Acts only during processing and only when no confirmation is already open.
        if (insideClosingHandler || currentState != ShopValidateWizardComponentState.Processing)
        {
            return;
        }

        insideClosingHandler = true;

        try
        {
            var result = await MessageBoxComponentHelper.ShowMessageBox(
                Modal,
                Swal,
                new MessageBoxComponentInformation
                {
                    Text = Properties.Resources.ConfirmCancel,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                });

            if (result.Result != DialogResult.Yes)
            {
                return;
            }

            closeOnCancel = true;
            processingText = CancellingProgressText;

            await InvokeAsync(StateHasChanged);

            if (processingCts != null)
            {
                // This does not close the modal. The cancelled run in StartValidationAsync does
                // that through changeStateToCancelled.
                await processingCts.CancelAsync();
            }
        }
        finally
        {
            insideClosingHandler = false;
        }
    }

    private async Task changeStateToCancelled()
    {
        currentState = ShopValidateWizardComponentState.UserCancelled;

        await CloseAsync();
    }

    private async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        LogAndTraceHelper.LogInfo($"{nameof(ShopValidateWizardComponent)}.{nameof(OnPopupClosing)}");

        // User-initiated closes during processing are vetoed and replaced by the confirmation
        // flow. Programmatic closes, such as the one from CloseAsync, pass through.
        if (e.CloseReason != PopupCloseReason.Programmatically &&
            currentState == ShopValidateWizardComponentState.Processing)
        {
            e.Cancel = true;

            // Fire-and-forget, so the closing handler returns without waiting for the user's
            // answer. InvokeAsync runs the confirmation on the renderer's dispatcher.
            BlazorFireAndForgetTaskRunner.Run($"{nameof(ShopValidateWizardComponent)}.{nameof(CancelProcessingAsync)}", async _ =>
            {
                await InvokeAsync(CancelProcessingAsync);
            });
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Handles closes that did not go through CloseAsync, so the modal instance is still cancelled.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (didOkOrCancel)
        {
            return;
        }

        await CloseAsync();
    }

    private void OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
    {
        selectedItem = args.DataItem as ShopValidationResultItem;
    }

    private async Task OnRowDoubleClick(GridRowClickEventArgs args)
    {
        // A negative visible index means the click did not hit a data row.
        if (args.VisibleIndex < 0)
        {
            return;
        }

        await ExecuteGotoAsync();
    }

    private async Task ExecuteGotoAsync()
    {
        if (selectedItem?.GotoOrOpenAction == null)
        {
            return;
        }

        // Errors are reported through NotifyAboutException instead of propagating, which keeps the
        // dialog usable.
        try
        {
            selectedItem.GotoOrOpenAction();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }

        await InvokeAsync(StateHasChanged);
    }

    private async Task ExecuteFixAsync()
    {
        if (selectedItem?.FixAction == null)
        {
            return;
        }

        // Captured so that the same item is removed even though selectedItem is reassigned below.
        var item = selectedItem;

        try
        {
            item.FixAction();

            // Reached only if FixAction did not throw, so a failed fix stays in the list.
            resultItems.Remove(item);

            selectedItem = resultItems.FirstOrDefault();
            focusFirstResultAfterRender = selectedItem != null;

            // Fixing the last remaining item switches the view to the success state.
            if (resultItems.Count <= 0)
            {
                currentState = ShopValidateWizardComponentState.FinishedSuccess;
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }

        await InvokeAsync(StateHasChanged);
    }

    private async Task ShowDetailsAsync()
    {
        if (selectedItem == null || string.IsNullOrWhiteSpace(selectedItem.Description))
        {
            return;
        }

        // The text is copied, so the details view keeps showing it even if the selection changes.
        detailsText = selectedItem.Description;
        detailsVisible = true;

        await InvokeAsync(StateHasChanged);
    }

    private async Task CloseDetailsAsync()
    {
        detailsVisible = false;

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Idempotent: only the first caller cancels the modal, and any later call returns at once.
    /// </summary>
    private async Task CloseAsync()
    {
        if (didOkOrCancel)
        {
            return;
        }

        didOkOrCancel = true;

        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Cancels a running validation so the validator can stop, completes the completion source,
    /// then closes the modal unless that has already happened.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (processingCts != null)
        {
            await processingCts.CancelAsync();

            processingCts.Dispose();
            processingCts = null;
        }

        processingFinishedTcs?.TrySetResult(true);

        if (didOkOrCancel)
        {
            return;
        }

        await CloseAsync();
    }
}
