/*
 * Runs a project upgrade inside a Blazor modal dialog. The dialog moves from an optional
 * Confirmation state to Processing, and then either closes itself or shows a FinishedResult page
 * with a summary, details and a send option. The upgrade itself is delegated to
 * Information.PerformUpgradeAsync, which is started once after the first render in the Processing
 * state. A 250 ms timer loop polls the Ctrl key and the shared progress state, and it re-renders
 * only when one of them changes. Every exit path goes through CloseCancelledAsync or
 * CloseFinishedAsync, and didOkOrCancel guards both so the modal is closed at most once, including
 * from DisposeAsync.
 */
using System.Text;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.Clipboard;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ProjectSending.UI;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.ProjectUpgrading.UI;

public sealed partial class ProjectUpgradeWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Shown as the progress text once cancellation has been requested, taking priority over any
    /// text the progress snapshot supplies.
    /// </summary>
    private const string CancellingProgressText = "Wird abgebrochen…";
	
    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = null!;

    [Parameter]
    public ProjectUpgradeWizardComponentInformation Information { get; set; } = new();

    /// <summary>
    /// Drives watchModifierKeyAsync; both the timer and its token source are disposed in
    /// DisposeAsync, which ends the polling loop.
    /// </summary>
    private readonly PeriodicTimer keyTimer = new(TimeSpan.FromMilliseconds(250));
    private readonly CancellationTokenSource keyTimerCancellationTokenSource = new();

    /// <summary>
    /// A fresh source is created by each StartProcessingAsync call. CancelProcessingAsync and
    /// DisposeAsync cancel it.
    /// </summary>
    private CancellationTokenSource? processingCancellationTokenSource;
    /// <summary>
    /// Shared between the running upgrade, which writes through Report, and the timer loop, which
    /// reads snapshots with Read.
    /// </summary>
    private ProjectUpgradeProgressState? processingProgress;
    /// <summary>
    /// Snapshot that is currently rendered; the timer compares new snapshots with it by reference
    /// to decide whether to re-render.
    /// </summary>
    private ProjectUpgradeProgressSnapshot? displayedProgress;
    private bool disposed;
    /// <summary>
    /// Set by the first close call so later close attempts, from the popup, disposal or a finished
    /// upgrade, do nothing.
    /// </summary>
    private bool didOkOrCancel;
    /// <summary>
    /// Prevents OnAfterRenderAsync from starting the upgrade twice; also reported as DidRunUpgrade
    /// when the dialog is cancelled.
    /// </summary>
    private bool didStartProcessing;
    /// <summary>
    /// Set only by DisposeAsync before it closes the modal, so OnPopupClosing lets that close
    /// through without checks.
    /// </summary>
    private bool insideClosingHandler;
    /// <summary>
    /// Sticky flag: set by CancelProcessingAsync or by a snapshot reporting cancellation, and never
    /// reset.
    /// </summary>
    private bool cancelRequested;

    private bool detailsVisible;
    private bool showingFullDetails;
    private bool errorTolerantUpgradingForManufacturer;
    /// <summary>
    /// Mirrors whether Ctrl is held; the hidden error-tolerant checkbox is only offered while this
    /// is true.
    /// </summary>
    private bool wantShowErrorTolerantUpgradingForManufacturer;
    private bool canSendProject;
    private bool hasDetails;

    private WebProjectUpgradePerformResult upgradePerformResult = new();
    private Exception? processingException;
    private string summaryText = string.Empty;
    private string detailsText = string.Empty;
    private string detailsLinkText = "Details anzeigen";

    private ProjectUpgradeWizardComponentState currentState;

    private bool isProcessing => currentState == ProjectUpgradeWizardComponentState.Processing;
    private bool canShowFullDetails => !showingFullDetails
        && upgradePerformResult.AnythingToShowToEndUser;

    private string ProjectName => Information.ProjectName ?? string.Empty;

    private string ProcessingText
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(Information.ProcessingText))
                return Information.ProcessingText;

            return Resources.UpgradeProgressText;
        }
    }

    /// <summary>
    /// Priority is cancelling text, then the live snapshot text, then the configured or resource
    /// processing text.
    /// </summary>
    private string ProcessingDisplayText
    {
        get
        {
            if (cancelRequested)
                return CancellingProgressText;

            return displayedProgress?.Text ?? ProcessingText;
        }
    }

    /// <summary>
    /// Before any snapshot exists, cancelling is allowed whenever Information permits it and no
    /// cancel was requested yet.
    /// </summary>
    private bool canCancelProcessing => Information.CanCancelUpgrade
        && (displayedProgress?.CanCancel ?? true)
        && cancelRequested == false;

    private string FinishedButtonText => upgradePerformResult.DidSucceed(processingException)
        ? "OK"
        : "Schließen";

    /// <summary>
    /// Adds room for the Ctrl-revealed checkbox and for major upgrades. Example: Confirmation with
    /// Ctrl held and a major upgrade gives 270px; without Ctrl and not major it gives 200px.
    /// </summary>
    private string DialogMinHeight
    {
        get
        {
            return currentState switch
            {
                ProjectUpgradeWizardComponentState.Confirmation when wantShowErrorTolerantUpgradingForManufacturer
                    => Information.IsMajorUpgrade ? "270px" : "240px",
                ProjectUpgradeWizardComponentState.Confirmation
                    => Information.IsMajorUpgrade ? "230px" : "200px",
                ProjectUpgradeWizardComponentState.Processing => "260px",
                ProjectUpgradeWizardComponentState.FinishedResult => "220px",
                _ => "220px"
            };
        }
    }

    /// <summary>
    /// In Confirmation the height follows the minimum height, so the dialog resizes as Ctrl is
    /// pressed or released.
    /// </summary>
    private string DialogHeight
    {
        get
        {
            return currentState switch
            {
                ProjectUpgradeWizardComponentState.Confirmation => DialogMinHeight,
                ProjectUpgradeWizardComponentState.Processing => "280px",
                ProjectUpgradeWizardComponentState.FinishedResult => "240px",
                _ => "240px"
            };
        }
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();

        SplashScreenController.HideSplashScreen();

        // Without confirmation the dialog starts directly in Processing, and OnAfterRenderAsync
        // then begins the upgrade.
        currentState = Information.ShouldAskConfirmation
            ? ProjectUpgradeWizardComponentState.Confirmation
            : ProjectUpgradeWizardComponentState.Processing;

        // The returned task is discarded; the loop ends when DisposeAsync cancels this token.
        _ = watchModifierKeyAsync(keyTimerCancellationTokenSource.Token);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Starting after render makes the processing view visible first. The flag is set before
        // awaiting so that re-renders during the upgrade do not start it again.
        if (currentState == ProjectUpgradeWizardComponentState.Processing
            && didStartProcessing == false)
        {
            didStartProcessing = true;
            await StartProcessingAsync();
        }
    }

    private async Task watchModifierKeyAsync(CancellationToken cancellationToken)
    {
        try
        {
            // The loop stops once disposed is set, when the timer reports no more ticks, or when
            // the token cancels.
            while (disposed == false && await keyTimer.WaitForNextTickAsync(cancellationToken))
            {
                var wantShowErrorTolerantUpgradingForManufacturer = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                // Outside Processing the displayed snapshot is reused, so only a change in the
                // Ctrl state triggers a render there.
                var currentProgress = isProcessing ? processingProgress?.Read() : displayedProgress;
                var isSameProgress = ReferenceEquals(currentProgress, displayedProgress);
                if (wantShowErrorTolerantUpgradingForManufacturer == this.wantShowErrorTolerantUpgradingForManufacturer
                    && isSameProgress)
                {
                    continue;
                }

                displayedProgress = currentProgress;
                // Uses OR-assignment so a cancellation seen once stays visible even if a later
                // snapshot no longer flags it.
                cancelRequested |= currentProgress?.CancellationRequested == true;
                this.wantShowErrorTolerantUpgradingForManufacturer = wantShowErrorTolerantUpgradingForManufacturer;
                // When Ctrl is released during confirmation, the hidden option is also switched off.
                // A checkbox the user can no longer see is therefore never applied or persisted.
                if (wantShowErrorTolerantUpgradingForManufacturer == false
                    && currentState == ProjectUpgradeWizardComponentState.Confirmation)
                    errorTolerantUpgradingForManufacturer = false;

                // Timer continuations run outside the renderer's context, so the re-render is
                // marshalled through InvokeAsync.
                await InvokeAsync(StateHasChanged);
            }
        }
        catch (OperationCanceledException)
        {
        }
    }

    private async Task ConfirmAsync()
    {
        // Stores the checkbox value before switching state. The resulting render lets
        // OnAfterRenderAsync start the upgrade.
        PersistanceHelper.SaveValue("errorTolerantUpgradingForManufacturerCheckBox.Checked", errorTolerantUpgradingForManufacturer);
        currentState = ProjectUpgradeWizardComponentState.Processing;
        await InvokeAsync(StateHasChanged);
    }

    private async Task StartProcessingAsync()
    {
        processingCancellationTokenSource?.Dispose();
        processingCancellationTokenSource = new CancellationTokenSource();

        var ct = processingCancellationTokenSource.Token;
        // The initial snapshot is read synchronously so the first processing render already has
        // text and a cancel flag.
        var progress = processingProgress = new(Information.CanCancelUpgrade, ct);
        displayedProgress = progress.Read();

        try
        {
            var result = await Information.PerformUpgradeAsync(new()
            {
                ErrorTolerantUpgradingForManufacturer = errorTolerantUpgradingForManufacturer,
                CancellationToken = ct,
                Progress = new Cancelable(progress.Report)
            });

            // If the component was disposed during the upgrade, DisposeAsync has already closed
            // the modal, so nothing else is touched.
            if (disposed)
                return;

            upgradePerformResult = result.UpgradePerformResult ?? new();

            // Cancellation is checked before success, so a cancelled run closes as Cancel even if
            // its result would count as a success.
            if (ct.IsCancellationRequested || upgradePerformResult.Cancelled)
            {
                await CloseCancelledAsync();
                return;
            }

            // A successful upgrade with nothing to show the user closes immediately with OK and
            // skips the result page.
            if (upgradePerformResult.DidSucceed(null)
                && upgradePerformResult.AnythingToShowToEndUser == false)
            {
                await CloseFinishedAsync();
                return;
            }

            prepareFinishedResult();
            currentState = ProjectUpgradeWizardComponentState.FinishedResult;
        }
        catch (Exception exception) when (CancelHelper.IsOperationCanceledException(exception) || ct.IsCancellationRequested)
        {
            if (disposed) return;
            await CloseCancelledAsync();
            return;
        }
        catch (Exception exception)
        {
            if (disposed)
                return;

            processingException = exception;
            // The exception is added to the result's list only when that list exists; it is always
            // kept in processingException.
            upgradePerformResult.Exceptions?.Add(exception);
            prepareFinishedResult();
            currentState = ProjectUpgradeWizardComponentState.FinishedResult;
        }
        finally
        {
            // Runs on every path, including the early returns, so the progress state stops once
            // the upgrade task ends.
            progress.Stop();
        }

        // Only reached on the two paths that switch to FinishedResult; the close paths have
        // already returned.
        if (disposed == false)
            await InvokeAsync(StateHasChanged);
    }

    private void prepareFinishedResult()
    {
        summaryText = upgradePerformResult.DidSucceed(processingException)
            ? Resources.UpgradeResultForm_ProjectUpgraded
            : Resources.UpgradeResultForm_ProjectNotUpgraded;

        // Sending is offered for failed upgrades and for successful ones that still report
        // validation errors.
        canSendProject = upgradePerformResult.DidSucceed(processingException) == false
            || upgradePerformResult.HasValidationErrors();

        // Builds the full details text here only to find out whether any details would be
        // non-empty.
        hasDetails = processingException is not null
            || upgradePerformResult.AnythingToShowToEndUser
            || string.IsNullOrWhiteSpace(makeDetailsText()) == false;

        detailsLinkText = upgradePerformResult.HasEndUserInfosOnly()
            ? "Infos anzeigen"
            : "Details anzeigen";
    }

    private async Task ShowDetailsAsync()
    {
        // Rebuilt on each opening and reset to the short view, so a previous full-text view does
        // not persist.
        detailsText = makeDetailsText();
        showingFullDetails = false;
        detailsVisible = true;
        await InvokeAsync(StateHasChanged);
    }

    private async Task ShowFullDetailsAsync()
    {
        detailsText = upgradePerformResult.MakeFullText();
        showingFullDetails = true;
        await InvokeAsync(StateHasChanged);
    }

    private string makeDetailsText()
    {
        // Blocks are appended in this order: the exception chain, bracketed errors and warnings,
        // ignored validation exceptions, then end-user infos. Each block is followed by a blank
        // line, and the final Trim removes the trailing newlines. With no content at all, the
        // result is an empty string.
        var buffer = string.Empty;
        if (processingException is not null)
        {
            buffer += makeBeautifulExceptionText(processingException);
            buffer += Environment.NewLine;
        }

        if (upgradePerformResult?.ErrorsAndWarnings is { Count: > 0 })
        {
            foreach (var row in upgradePerformResult.ErrorsAndWarnings
                         .Select(i => "[" + i.Type.GetEnumDescription(true) + "] " + i.Text))
            {
                buffer += row;
                buffer += Environment.NewLine;
            }

            buffer += Environment.NewLine;
        }

        if (upgradePerformResult?.IgnoredValidationExceptions is { Count: > 0 })
        {
            foreach (var exception in upgradePerformResult.IgnoredValidationExceptions)
            {
                buffer += "[Validierung] " + makeBeautifulExceptionText(exception);
                buffer += Environment.NewLine;
            }

            buffer += Environment.NewLine;
        }

        if (string.IsNullOrWhiteSpace(upgradePerformResult.EndUserInfos) == false)
        {
            buffer += upgradePerformResult.EndUserInfos;
            buffer += Environment.NewLine;
        }
		
        return buffer.Trim();
    }

    /// <summary>
    /// Walks the InnerException chain from the outermost exception inward, with messages separated
    /// by blank lines. For example, outer "A" with inner "B" becomes "A", a blank line, then "B".
    /// </summary>
    private static string makeBeautifulExceptionText(Exception exception)
    {
        var buffer = new StringBuilder();
        while (exception is not null)
        {
            buffer.AppendLine(exception.Message);
            buffer.AppendLine();
            exception = exception.InnerException!;
        }

        return buffer.ToString().Trim();
    }

    private async Task CopyDetailsAsync()
    {
        // Copies whichever text is currently displayed, the short details or the full text.
        await Clipboard.WriteTextAsync(detailsText);
    }

    private async Task CloseDetailsAsync()
    {
        detailsVisible = false;
        await InvokeAsync(StateHasChanged);
    }

    private async Task SendProjectAsync()
    {
        var sendProjectComponentResult = await SendProjectComponentHelper.ShowSendProjectComponentIntelli(
            Modal,
            processingException,
            upgradePerformResult,
            false,
            false);

        // The dialog closes as OK only after a successful send; otherwise it stays open on the
        // result page.
        if (sendProjectComponentResult?.Success == true)
            await CloseFinishedAsync();
    }

    private async Task CancelProcessingAsync()
    {
        // Returns early unless an upgrade is running and the progress state accepts the
        // cancellation request. This makes repeated clicks harmless.
        if (disposed
            || isProcessing == false
            || processingCancellationTokenSource is null
            || processingProgress?.TryRequestCancellation() != true)
        {
            return;
        }

        // Set before cancelling so the next render already shows the cancelling text. The
        // upgrade's catch or cancel check then closes the dialog.
        cancelRequested = true;
        await processingCancellationTokenSource.CancelAsync();
        await InvokeAsync(StateHasChanged);
    }

    private async Task CancelAsync()
    {
        await CloseCancelledAsync();
    }

    private async Task CloseCancelledAsync()
    {
        if (didOkOrCancel) return;

        currentState = ProjectUpgradeWizardComponentState.UserCancelled;
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Cancel(new ProjectUpgradeWizardComponentResult()
        {
            Result = DialogResult.Cancel,
            ErrorTolerantUpgradingForManufacturer = errorTolerantUpgradingForManufacturer,
            DidRunUpgrade = didStartProcessing,
            WasCancelled = true,
            UpgradePerformResult = upgradePerformResult,
            Exception = processingException
        }));
    }

    private async Task CloseFinishedAsync()
    {
        if (didOkOrCancel) return;

        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(new ProjectUpgradeWizardComponentResult()
        {
            Result = DialogResult.OK,
            ErrorTolerantUpgradingForManufacturer = errorTolerantUpgradingForManufacturer,
            DidRunUpgrade = true,
            WasCancelled = false,
            UpgradePerformResult = upgradePerformResult,
            Exception = processingException
        }));
    }

    private async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        // During disposal the closing checks are bypassed entirely.
        if (insideClosingHandler) return;

        // Blocks user-initiated closes while the upgrade runs; closes made through the API still
        // go through.
        if (e.CloseReason != PopupCloseReason.ApiCall
            && currentState == ProjectUpgradeWizardComponentState.Processing)
        {
            e.Cancel = true;
        }

        await Task.CompletedTask;
    }

    private async Task OnPopupClosed()
    {
        // Covers closes that did not go through either close method, reporting them as a
        // cancellation.
        if (didOkOrCancel == false)
            await CancelAsync();
    }

    public async ValueTask DisposeAsync()
    {
        if (disposed)
            return;

        // Set first so the pending upgrade continuation and the timer loop stop touching component
        // state.
        disposed = true;
        // Cancellation of the upgrade token is requested only when the progress state accepts it;
        // the state is stopped in any case.
        var requestCancel = processingProgress?.TryRequestCancellation() ?? false;
        processingProgress?.Stop();
        await keyTimerCancellationTokenSource.CancelAsync();
        keyTimerCancellationTokenSource.Dispose();
        keyTimer.Dispose();
        if (processingCancellationTokenSource is not null)
        {
            if (requestCancel)
                await processingCancellationTokenSource.CancelAsync();
            processingCancellationTokenSource.Dispose();
        }

        // A dialog disposed without a result is closed as cancelled so the caller still receives a
        // result.
        if (didOkOrCancel == false)
        {
            insideClosingHandler = true;
            await CloseCancelledAsync();
        }
    }
}
