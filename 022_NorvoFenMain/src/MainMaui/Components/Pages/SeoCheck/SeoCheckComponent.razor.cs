/*
 * Runs an SEO check for the page given by PageId inside a modal popup, starting on first render. A
 * private state machine decides what the popup body shows: the results component once the check
 * finished, otherwise a loading indicator with progressText. The processor receives this component
 * as its ISeoCheckProcessorOwner and pushes progress messages back through UpdateProgressText.
 * Cancelling sets the cancellation source and then polls a wait handle, which StartProcessing
 * signals in its finally block. The wait lasts at most about five seconds before the modal closes.
 * Closing through the footer button or the popup's own close button ends in CancelProcessing, and
 * the didOkOrCancel flag keeps the modal from being closed twice.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Pages.SeoCheck.BusinessLogic;
using NorvoFen.Main.MainMaui.Components.Pages.SeoCheck.Models;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Pages.SeoCheck;

public sealed class SeoCheckComponent : RalvenorComponentBase, ISeoCheckProcessorOwner
{
    /// <summary>
    /// Only SeoCheckFinished shows the results view; the other three states all render the Loading
    /// component with the current progressText.
    /// </summary>
    private enum StateMachineState
    {
        PerformingSeoCheck,
        SeoCheckFinished,
        UserCancelled,
        ErrorOccurred
    }

    /// <summary>
    /// Starts in PerformingSeoCheck so the very first render already shows the loading view before
    /// processing begins.
    /// </summary>
    private StateMachineState currentState = StateMachineState.PerformingSeoCheck;
    /// <summary>
    /// Never reset, so once cancellation was requested the footer keeps showing the disabled "Wird
    /// abgebrochen" button for the rest of this instance's life.
    /// </summary>
    private readonly CancellationTokenSource _wantCancel = new();
    /// <summary>
    /// Auto-reset: a successful WaitOne(0) in CancelProcessing consumes the signal that
    /// StartProcessing's finally block set.
    /// </summary>
    private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = null!;

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    [Parameter]
    public int PageId { get; set; }

    private const string defaultProgressText = "SEO-Check läuft…";
    private const string defaultTitleCaption = "SEO-Check";
    private const string defaultCancelButtonText = "Abbrechen";

    private string titleCaption = defaultTitleCaption;
    private string progressText = defaultProgressText;
    private string cancelButtonText = defaultCancelButtonText;

    private SeoCheckResultsModel results;

    /// <summary>
    /// Set before each CloseAsync so that the popup's Closed event, handled by OnPopupClosed, does
    /// not run CancelProcessing a second time.
    /// </summary>
    private bool didOkOrCancel;

    /// <summary>
    /// Processing starts only on the first render, so each component instance runs the check once
    /// on its own; later runs come only from DoReRunSeoCheck.
    /// </summary>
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
        try
        {
            // State and texts are reset because a re-run reuses this instance after an earlier run
            // left "Schließen" and the finished state behind.
            currentState = StateMachineState.PerformingSeoCheck;
            titleCaption = defaultTitleCaption;
            progressText = defaultProgressText;
            cancelButtonText = defaultCancelButtonText;
            // Renders the loading view before awaiting the processor, so the user sees progress
            // during a long check.
            await InvokeAsync(StateHasChanged);

            // Passing this as owner lets the processor update progressText while Process runs; the
            // state switches to finished only after it returns.
            this.results = await new BusinessLogic.SeoCheckProcessor(this).Process(PageId);
            
            currentState = StateMachineState.SeoCheckFinished;

            cancelButtonText = "Schließen";

            await InvokeAsync(StateHasChanged);
		}
        catch (OperationCanceledException)
        {
			// A cancelled run shows its message, closes the modal with Ok(true) and sets
			// didOkOrCancel first, so the popup's Closed event does not cancel again.
			titleCaption = defaultTitleCaption;
			progressText = "Update-Prüfung abgebrochen.";
			cancelButtonText = "Schließen";
			await InvokeAsync(StateHasChanged);

            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));

			return;
        }
        catch (Exception ex)
        {
            // Any other failure is logged and keeps the popup open. The state becomes
            // ErrorOccurred, so the exception message appears in the loading view, and the
            // "Schließen" button leads to CancelProcessing.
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
            // Runs on every exit, including the returns in both catch blocks, so a waiting
            // CancelProcessing stops polling as soon as the run ends.
            _waitUntilCancelledHandle.Set();
        }

    }

    /// <summary>
    /// A finished check only closes the modal. In any other state it requests cancellation and
    /// re-renders to show the disabled button. It then polls the handle every 100 ms: starting at
    /// 5000, the budget reaches 0 after 50 delays and the loop breaks, so the wait is roughly 5 s
    /// at most. Only after that does it mark the state cancelled and close.
    /// </summary>
    private async Task CancelProcessing()
    { 
        if(currentState == StateMachineState.SeoCheckFinished)
        {
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(true));
			return;
        }

        await _wantCancel.CancelAsync();
        await InvokeAsync(StateHasChanged);

        int maxWaitTimeMS = 5000;
		while (!_waitUntilCancelledHandle.WaitOne(0))
        {
            if (maxWaitTimeMS <= 0)
            {
                break;
            }

            await Task.Delay(100);
            maxWaitTimeMS -= 100;
        }

        currentState = StateMachineState.UserCancelled;
        progressText = "SEO-Check abgebrochen.";
        // With an empty text no active button would render, but since the token is already
        // cancelled the footer keeps showing the disabled button anyway.
        cancelButtonText = "";
        await InvokeAsync(StateHasChanged);

        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }

    /// <summary>
    /// A null text becomes an empty string. InvokeAsync runs StateHasChanged on the renderer's
    /// synchronization context, so the processor may call this from any thread.
    /// </summary>
    async Task ISeoCheckProcessorOwner.UpdateProgressText(string text)
    {
        progressText = text ?? string.Empty;
		await InvokeAsync(StateHasChanged);
	}

    /// <summary>
    /// Called by the results component through MustReRunSeoCheck; StartProcessing resets state and
    /// texts before running the check again.
    /// </summary>
    private async Task DoReRunSeoCheck()
    {
        await StartProcessing();
    }

    /// <summary>
    /// Fires when the popup closes by its own close button. If the component did not start the
    /// close itself, CancelProcessing either just closes a finished check or cancels a running one.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel) 
            await CancelProcessing();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The templates ignore their IPopupElementInfo argument and read the component's fields on
        // each render, so StateHasChanged is enough to refresh header, body and footer.
        RenderFragment<IPopupElementInfo> headerTemplate = _ => header =>
        {
            header.AddContent(17, titleCaption);
        };

        RenderFragment<IPopupElementInfo> bodyTemplate = _ => body =>
        {
            body.OpenElement(19, "div");
            body.AddAttribute(20, "data-bs-theme", "light");
            body.AddAttribute(21, "class", "zp-seo-check");

            switch (currentState)
            {
                case StateMachineState.SeoCheckFinished:
                    body.OpenComponent<SeoCheckResultsComponent>(22);
                    body.AddComponentParameter(23, "Results", results);
                    body.AddComponentParameter(24, "MustReRunSeoCheck", EventCallback.Factory.Create(this, DoReRunSeoCheck));
                    body.CloseComponent();
                    break;
                case StateMachineState.PerformingSeoCheck:
                case StateMachineState.UserCancelled:
                case StateMachineState.ErrorOccurred:
                    body.OpenComponent<Loading>(25);
                    body.AddComponentParameter(26, "AlternativeText", progressText);
                    body.CloseComponent();
                    break;
                default:
                    // Reached only if a new state is added to the enum without a matching case
                    // here.
                    throw new ArgumentOutOfRangeException();
            }

            body.CloseElement();
        };

        RenderFragment<IPopupElementInfo> footerTemplate = _ => footer =>
        {
            footer.OpenElement(28, "div");

            // The footer has three cases: a disabled button once cancellation was requested, an
            // active button with cancelButtonText, or nothing when that text is empty.
            if (_wantCancel.IsCancellationRequested)
            {
                footer.AddMarkupContent(29, "<button class=\"btn btn-primary\" disabled>Wird abgebrochen</button>");
            }
            else if (!string.IsNullOrEmpty(cancelButtonText))
            {
                footer.OpenElement(30, "button");
                footer.AddAttribute(31, "class", "btn btn-secondary");
                footer.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelProcessing));
                footer.AddContent(33, cancelButtonText);
                footer.CloseElement();
            }

            footer.CloseElement();
        };

        // The outer builder uses sequence numbers 0 to 16, 18 and 27, and the nested templates
        // fill the gaps (17, 19 to 26, 28 to 33), so all numbers stay unique across the component.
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
        builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(12, "AllowDrag", true);
        builder.AddComponentParameter(13, "Scrollable", true);
        // Clicks outside the popup do not close it, so a stray click cannot cancel a running
        // check.
        builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        builder.AddAttribute(16, "HeaderContentTemplate", headerTemplate);
        builder.AddAttribute(18, "BodyContentTemplate", bodyTemplate);
        builder.AddAttribute(27, "FooterContentTemplate", footerTemplate);
        builder.CloseComponent();
    }
}
