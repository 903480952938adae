/*
 * Runs a modal popup wizard that scans the current project with
 * ImageAssetUsageDeterminationController.CheckForOrphans and lists the image assets it reports as
 * matches. The wizard's step lives in Model.CurrentState. BuildRenderTree draws the page for that
 * state, and updateUi sets the footer buttons from it, so every step change goes through
 * changeStateMachineTo, which rerenders and, on entering Processing, runs the scan on a
 * thread-pool task. When the scan ends, doHandleAfterProcessing moves to an error, results or
 * success page. Cancelling uses one shared CancellationTokenSource and an AutoResetEvent that the
 * scan sets when it stops, so close paths can wait for it before closing the modal with an Ok or
 * Cancel result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned;

/// <summary>
/// Implements IAsyncDisposable so that a wizard torn down while still open stops a running scan and
/// still hands the modal a Cancel result.
/// </summary>
public sealed class CheckOrphanedImageAssetsWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Shown both on the progress page and on the Cancel button while a cancellation is pending, so
    /// both places show the same text.
    /// </summary>
    private const string CancellingProgressText = "Wird abgebrochen…";

    [Inject] private MainFormContext Context { get; set; } = default!;

    [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// Shared state for every page: each rendered page receives this same instance as its Model
	/// parameter, and the scan writes FoundItems, ProcessingException and the error texts into it.
	/// </summary>
	private CheckOrphanedImageAssetsWizardComponentModel Model { get; } = new();

	/// <summary>
	/// One token source for the component's whole lifetime; once cancelled it stays cancelled, and
	/// the Cancelable passed to the scan polls it on each check.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new();
	/// <summary>
	/// Reset when a scan starts and set in startProcessing's finally block, so waiters in
	/// WizardCancel and checkStopActivationBackgroundWorker resume once the background work has
	/// returned; as an AutoResetEvent, each Set releases one waiting thread.
	/// </summary>
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);
	/// <summary>
	/// Set before the modal is closed through coreClose or HidePopupCancel; OnPopupClosed and
	/// DisposeAsync check it so they do not close a second time.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Result handed to SafeCancelAsync by HidePopupCancel; coreClose passes Model.Result instead.
	/// </summary>
	private readonly CheckOrphanedImageAssetsWizardComponentResult modalResult = new();

    /// <summary>
    /// Filled by renderPage's reference capture when the matching page renders; only progressPage
    /// is read here, to push progress text, and it is null-checked because it stays unset until the
    /// Processing page has rendered.
    /// </summary>
    private CheckOrphanedImageAssetsWizardWelcomeComponent welcomePage = default!;
    private CheckOrphanedImageAssetsWizardProgressComponent progressPage = default!;
    private CheckOrphanedImageAssetsWizardFinishedResultsComponent finishedResultsPage = default!;
    private CheckOrphanedImageAssetsWizardFinishedSuccessComponent finishedSuccessPage = default!;
    private CheckOrphanedImageAssetsWizardFinishedErrorComponent finishedErrorPage = default!;

    /// <summary>
    /// Footer state written by resetWizardButtons and updateUi and read only by renderFooter.
    /// </summary>
    private bool previousButtonVisible;
    private bool nextButtonVisible;
    private bool cancelButtonVisible;

    private bool previousButtonEnabled;
    private bool nextButtonEnabled;
    private bool cancelButtonEnabled;

    private string nextButtonText = "Weiter";
    private string cancelButtonText = "Abbrechen";

    /// <summary>
    /// _insideUpdateUi stops nested updateUi calls, and _dataFilled keeps updateUi a no-op until
    /// fillData has run in OnParametersSetAsync.
    /// </summary>
    private bool _insideUpdateUi;
    private bool _dataFilled;

    /// <summary>
    /// _insideClosingHandler stops WizardCancel from running again while a close is in progress;
    /// _isCancelling turns the Cancel button into a disabled cancelling indicator during
    /// Processing.
    /// </summary>
    private bool _insideClosingHandler;
    private bool _isCancelling;

    /// <summary>
    /// Builds the popup by hand, and clicks outside it do not close it. The Closing and Closed
    /// callbacks route other closes into the cancel logic. Sequence numbers 20 to 41 belong to
    /// renderBody and 43 to 61 to renderFooter, so the templates at 17, 19 and 42 never share a
    /// number with their content.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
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
        builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(18, "Nicht verwendete Bilder suchen")));
        builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
        builder.AddAttribute(42, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders one page component for the current state inside a full-height div. UserCancelled
    /// renders an empty div, because reaching that state makes updateUi close the wizard. Each page
    /// gets a block of four sequence numbers: the progress page, for example, uses 26 for the
    /// component and 27 to 29 for its parameters and reference capture.
    /// </summary>
    private void renderBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "h-100");

        switch (Model.CurrentState)
        {
            case CheckOrphanedImageAssetsWizardComponentStateMachineState.WelcomePage:
                renderPage<CheckOrphanedImageAssetsWizardWelcomeComponent>(builder, 22, page => welcomePage = page);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing:
                renderPage<CheckOrphanedImageAssetsWizardProgressComponent>(builder, 26, page => progressPage = page);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedResults:
                renderPage<CheckOrphanedImageAssetsWizardFinishedResultsComponent>(builder, 30, page => finishedResultsPage = page);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedSuccess:
                renderPage<CheckOrphanedImageAssetsWizardFinishedSuccessComponent>(builder, 34, page => finishedSuccessPage = page);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedError:
                renderPage<CheckOrphanedImageAssetsWizardFinishedErrorComponent>(builder, 38, page => finishedErrorPage = page);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled:
                break;

            // Any state added to the enum needs a page here, or rendering throws.
            default:
                throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Opens TPage at the given sequence number and uses the next three for the shared Model, a
    /// NeedUpdateUi callback that lets the page ask for a button refresh, and a capture that stores
    /// the page instance through the given setter; callers therefore space their base numbers at
    /// least four apart.
    /// </summary>
    private void renderPage<TPage>(RenderTreeBuilder builder, int sequence, Action<TPage> capture) where TPage : IComponent
    {
        builder.OpenComponent<TPage>(sequence);
        builder.AddComponentParameter(sequence + 1, "Model", Model);
        builder.AddComponentParameter(sequence + 2, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
        builder.AddComponentReferenceCapture(sequence + 3, value => capture((TPage)value));
        builder.CloseComponent();
    }

    /// <summary>
    /// Draws Back, Next and Cancel in that order, each only when visible, with the disabled
    /// attribute bound to the negated enabled flag. Next's text and its chevron icon are added
    /// separately, so the icon stays after whatever text updateUi set.
    /// </summary>
    private void renderFooter(RenderTreeBuilder builder)
    {
        if (previousButtonVisible)
        {
            builder.OpenElement(43, "button");
            builder.AddAttribute(44, "type", "button");
            builder.AddAttribute(45, "class", "btn btn-primary zp-btn-wizard");
            builder.AddAttribute(46, "disabled", !previousButtonEnabled);
            builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoPrev));
            builder.AddMarkupContent(48, "<i class=\"bi bi-chevron-left\"></i> Zurück");
            builder.CloseElement();
        }

        if (nextButtonVisible)
        {
            builder.OpenElement(49, "button");
            builder.AddAttribute(50, "type", "button");
            builder.AddAttribute(51, "class", "btn btn-primary zp-btn-wizard");
            builder.AddAttribute(52, "disabled", !nextButtonEnabled);
            builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardGotoNext));
            builder.AddContent(54, nextButtonText);
            builder.AddMarkupContent(55, " <i class=\"bi bi-chevron-right\"></i>");
            builder.CloseElement();
        }

        if (cancelButtonVisible)
        {
            builder.OpenElement(56, "button");
            builder.AddAttribute(57, "type", "button");
            builder.AddAttribute(58, "class", "btn btn-secondary");
            builder.AddAttribute(59, "disabled", !cancelButtonEnabled);
            builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WizardCancel));
            builder.AddContent(61, cancelButtonText);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Starting point for every updateUi pass: all three buttons are visible and enabled with their
    /// default texts, so each state case lists only what differs.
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
    /// Recomputes the footer flags from Model.CurrentState but does not rerender; callers follow it
    /// with StateHasChanged. It returns at once before fillData has run or when already running.
    /// The second guard matters because the UserCancelled case awaits WizardCancel, which can
    /// change state again and come back here.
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
            resetWizardButtons();

			switch (Model.CurrentState)
			{
                case CheckOrphanedImageAssetsWizardComponentStateMachineState.WelcomePage:
                    previousButtonVisible = false;
                    nextButtonEnabled = true;
                    break;

                // During a scan only Cancel is offered; after showCancellationRequestedAsync sets
                // _isCancelling, the button is disabled and shows CancellingProgressText so it
                // cannot be pressed twice.
                case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing:
                    nextButtonVisible = false;
					previousButtonVisible = false;

                    cancelButtonVisible = true;
                    cancelButtonEnabled = !_isCancelling;
                    cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";
                    break;

                // Back stays visible so the user can return to the welcome page; Cancel becomes a
                // Close button.
                case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedResults:
                    previousButtonVisible = true;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";
                    break;

                case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedSuccess:
                    previousButtonVisible = false;
                    nextButtonVisible = false;
                    cancelButtonText = "Schließen";
                    break;

                // Back and Cancel keep their defaults, so the user can go back and retry, or
                // cancel.
                case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedError:
                    nextButtonVisible = false;
                    break;

                // Reaching UserCancelled closes the wizard: WizardCancel sees a state other than
                // Processing and closes with a Cancel result, unless a close handler is already
                // running, in which case it returns and that handler closes instead.
                case CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled:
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
    /// updateUi returns early here because _dataFilled is still false; the buttons are first set in
    /// OnParametersSetAsync.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        await updateUi();
    }

    /// <summary>
    /// fillData flips _dataFilled only on its first call, so the first parameter set enables
    /// updateUi, and later ones just refresh the buttons and rerender.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        await fillData();
        await updateUi();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Passed to every page as NeedUpdateUi.
    /// </summary>
    private async Task OnNeedUpdateUi()
    {
        await updateUi();
    }

    /// <summary>
    /// Loads nothing; it only marks the component ready so that updateUi starts working.
    /// </summary>
    private async Task fillData()
    {
        if (_dataFilled)
        {
            return;
        }

        _dataFilled = true;

        await Task.CompletedTask;
    }

    /// <summary>
    /// Entering Processing here starts the scan right after the first render, without any click on
    /// Next.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing);
        }
    }

    /// <summary>
    /// The one place that changes state: it stores the new state, refreshes the buttons and
    /// rerenders. Only a real transition into Processing starts a scan. After the scan returns it
    /// refreshes again, because the scan itself may have changed the state. For example,
    /// FinishedError to WelcomePage only rerenders, while WelcomePage to Processing rerenders,
    /// waits for the whole scan and rerenders once more.
    /// </summary>
    private async Task changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState newState)
    {
        var oldState = Model.CurrentState;
        Model.CurrentState = newState;

        await updateUi();
        await InvokeAsync(StateHasChanged);

        if (newState != oldState && newState == CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing)
        {
            await startProcessing();
            await updateUi();
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Runs the scan on the thread pool and then picks the finish page. When cancellation was
    /// requested the page choice is skipped, because the cancelling path switches to UserCancelled
    /// itself. An OperationCanceledException is swallowed only in that case; any other one
    /// propagates.
    /// </summary>
    private async Task startProcessing()
    {
        var ct = _wantCancel.Token;

        // Reset before the scan so that a Set left over from an earlier run cannot release a
        // waiter too early.
        _waitUntilCancelledHandle.Reset();

        try
        {
            await Task.Run(() => startProcessingInternal(ct), ct);

            if (_wantCancel.IsCancellationRequested)
            {
                return;
            }

            if (Model.ProcessingException is not null)
            {
                LogAndTraceHelper.LogError(Model.ProcessingException, "Fehler beim Prüfen Suchen nach nicht verwendten Datei-Assets.");
            }

            await doHandleAfterProcessing();
        }
        catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
        {
            // silent
        }
        finally
        {
            // Signals on every exit, whether success, error or cancel, so the close paths waiting
            // on this handle stop waiting.
            _waitUntilCancelledHandle.Set();
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread, so MainHost's culture is applied to it first and every UI
    /// update is marshalled through InvokeAsync. Exceptions other than cancellation are logged and
    /// stored in Model, where doHandleAfterProcessing turns them into FinishedError.
    /// </summary>
    private async Task startProcessingInternal(CancellationToken ct)
    {
        MainHost.Instance.ApplyCulture();

        try
        {
            ct.ThrowIfCancellationRequested();

            // Cleared first so a rerun from the welcome page does not show the selection or error
            // from the last run.
            Model.SelectedItem = null;
            Model.ProcessingException = null;

            var results = new List<RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset>();

            // The Cancelable polls the shared token source rather than ct. The callback runs once
            // per report: a ProgressAsset pushes a status line to the progress page without
            // awaiting it, and a MatchAsset is collected as a result.
            ImageAssetUsageDeterminationController.CheckForOrphans(MainHost.Instance.Project, new Cancelable(_ => _wantCancel.IsCancellationRequested ? CancelMode.Cancel : CancelMode.Continue), obj =>
            {
                if (obj.ProgressAsset is { } pa)
                {
                    var displayText = string.Format(Resources.Str_UIAssets_ImageIsBeingChecked, pa.Name);
                    // Discarded task: the scan keeps going while the renderer updates the text,
                    // and progressPage is checked on the renderer's side because it may not have
                    // been captured yet.
                    _ = InvokeAsync(async () =>
                    {
                        if (progressPage is not null)
                        {
                            await progressPage.SetProgressTextAsync(displayText);
                        }
                    });
                }

                if (obj.MatchAsset is { } ma)
                {
                    results.Add(ma);
                }
            });

            // Turns each match into a row, reading the normal-size file from disk for its size and
            // last write time. Assets without a category get CategoryId 0 and a null name.
            // PixelDimensionsFormatted is null for an empty size; otherwise an 800 by 600 image
            // gives 800 × 600.
            var resultItems = results.Select(r =>
            {
                var path = r.GetFilePath(RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion.Normal) ?? string.Empty;
                var fi = new System.IO.FileInfo(path);

                var imageSizePx = r.GetImageSizeInPixel();

                return new CheckOrphanedImageAssetsResultItemViewModel
                {
                    ImageAssetId = r.ID,
                    Name = r.Name,
                    FileSize = fi.Length,
                    FileChangeDate = fi.LastWriteTime,
                    PrintableFileSize = StringHelper.FormatFileSize(fi.Length),
                    FormattedFileChangeDate = fi.LastWriteTime.ToString("g"),
                    CategoryId = r.Category?.ID ?? 0,
                    CategoryName = r.Category?.UINameIntelligent,
                    FilePath = path,
                    PixelDimensions = imageSizePx,
                    PixelDimensionsFormatted = imageSizePx is { IsEmpty: false } s ? $"{s.Width} × {s.Height}" : null,
                    ImageUrl = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(path)
                };
            }).ToList();

            // Assigned only after all rows are built, so pages are not handed a half-filled list.
            Model.FoundItems = resultItems;
        }
        catch (OperationCanceledException)
        {
            // On cancellation, the switch to UserCancelled is marshalled to the renderer; updateUi
            // in that state then closes the wizard unless a close handler is already running.
            await InvokeAsync(() => changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled));
            return;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Fehler beim Prüfen Suchen nach nicht verwendten Datei-Assets.");
            // ErrorTitle is cleared and ErrorText filled from the exception, for the error page to
            // show.
            Model.ProcessingException = ex;
            Model.ErrorTitle = null;
            Model.ErrorText = ex.GetMessageIntelligent();
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Marks the wizard as closed before cancelling the modal, so OnPopupClosed does not run
    /// WizardCancel as well.
    /// </summary>
    private async Task HidePopupCancel()
	{
	    didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync(modalResult);
	}

    /// <summary>
    /// Any popup close that did not go through coreClose or HidePopupCancel is routed into
    /// WizardCancel so the modal still gets a result.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await WizardCancel();
        }
    }

    /// <summary>
    /// Back returns to the welcome page from FinishedResults and FinishedError, the states where
    /// updateUi shows the Back button. From states where the button is hidden this throws, and
    /// WelcomePage does nothing.
    /// </summary>
    private async Task WizardGotoPrev()
    {
        switch (Model.CurrentState)
        {
            case CheckOrphanedImageAssetsWizardComponentStateMachineState.WelcomePage:
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedResults:
                await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.WelcomePage);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedError:
                await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.WelcomePage);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Next only acts on the welcome page, where it starts a new run through changeStateMachineTo.
    /// States where updateUi hides the button throw, and UserCancelled is ignored.
    /// </summary>
    private async Task WizardGotoNext()
    {
        switch (Model.CurrentState)
        {
            case CheckOrphanedImageAssetsWizardComponentStateMachineState.WelcomePage:
                await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing);
                break;

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedResults:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedSuccess:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedError:
                throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

            case CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled:
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Handles Cancel and Close. Outside Processing it closes straight away with the current state,
    /// so FinishedSuccess gives an Ok result and every other state gives Cancel. During Processing
    /// it requests cancellation, waits for the scan's signal or the helper's timeout, switches to
    /// UserCancelled and then closes. The _insideClosingHandler guard stops the switch to
    /// UserCancelled, whose updateUi calls back into this method, from closing the modal a second
    /// time.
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
            if (Model.CurrentState != CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing)
            {
                await coreClose(Model.CurrentState);
            }
            else
            {
                switch (Model.CurrentState)
                {
                    case CheckOrphanedImageAssetsWizardComponentStateMachineState.WelcomePage:
                        _waitUntilCancelledHandle.Set();
                        goto case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing;
                    case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedResults:
                        _waitUntilCancelledHandle.Set();
                        goto case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing;
                    case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedSuccess:
                        _waitUntilCancelledHandle.Set();
                        goto case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing;
                    case CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedError:
                        _waitUntilCancelledHandle.Set();
                        goto case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing;
                    case CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled:
                        _waitUntilCancelledHandle.Set();
                        goto case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing;
                    case CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing:
                        await showCancellationRequestedAsync();
                        await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(_waitUntilCancelledHandle, $"{nameof(CheckOrphanedImageAssetsWizardComponent)}");
                        // prevState is read after the wait, so it holds whatever state the scan
                        // left behind; because it is passed to coreClose, only a scan that reached
                        // FinishedSuccess without an exception closes as Ok.
                        var prevState = Model.CurrentState;
                        if (Model.CurrentState != CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled)
                        {
                            await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled);
                            await InvokeAsync(StateHasChanged);
                        }

                        await coreClose(prevState);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        finally
        {
            _insideClosingHandler = false;
        }
    }

    /// <summary>
    /// Sets didOkOrCancel first so the Closed handler and DisposeAsync do not close again. It then
    /// closes with Ok carrying Model.Result only for FinishedSuccess with no stored exception, and
    /// with Cancel carrying Model.Result for every other state.
    /// </summary>
    private async Task coreClose(CheckOrphanedImageAssetsWizardComponentStateMachineState state)
    {
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(state == CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedSuccess && Model.ProcessingException is null ? ModalResult.Ok(Model.Result) : ModalResult.Cancel(Model.Result));
    }

    /// <summary>
    /// Stops a running scan without closing the modal itself: it requests cancellation, waits for
    /// the scan's signal or the timeout, and switches to UserCancelled on the renderer. Whether
    /// that switch then closes the wizard depends on _insideClosingHandler, which WizardCancel
    /// checks when updateUi calls it. Outside Processing it does nothing.
    /// </summary>
    private async Task checkStopActivationBackgroundWorker()
    {
        if (Model.CurrentState == CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing)
        {
            await showCancellationRequestedAsync();

            await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(_waitUntilCancelledHandle, $"{nameof(CheckOrphanedImageAssetsWizardComponent)}");
            await InvokeAsync(async () =>
            {
                await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled);
            });
        }
    }

    /// <summary>
    /// Sets _isCancelling so updateUi disables Cancel and shows CancellingProgressText, and puts
    /// the same text on the progress page. It then cancels the token source that the scan's
    /// Cancelable polls and rerenders the footer.
    /// </summary>
    private async Task showCancellationRequestedAsync()
    {
        _isCancelling = true;
        if (progressPage is not null)
        {
            await progressPage.SetProgressTextAsync(CancellingProgressText);
        }

        await _wantCancel.CancelAsync();
        await InvokeAsync(async () =>
        {
            await updateUi();
            StateHasChanged();
        });
    }

    /// <summary>
    /// Picks the finish page after a scan: an exception wins over results, any found item leads to
    /// FinishedResults, and an empty list leads to FinishedSuccess. A state already at
    /// UserCancelled is left alone.
    /// </summary>
    private async Task doHandleAfterProcessing()
    {
        await updateUi();

        if (Model.CurrentState == CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled)
        {
            return;
        }

        if (Model.ProcessingException is not null)
        {
            await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedError);
        }
        else if (Model.FoundItems.Any())
        {
            await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedResults);
        }
        else
        {
            await changeStateMachineTo(CheckOrphanedImageAssetsWizardComponentStateMachineState.FinishedSuccess);
        }
    }

    /// <summary>
    /// A close not made by code during Processing is vetoed and turned into a background stop of
    /// the scan. Closes in other states, or made by code, go ahead.
    /// </summary>
    private async Task OnPopupClosing(PopupClosingEventArgs e)
    {
        LogAndTraceHelper.LogInfo($@"CheckOrphanedImageAssetsWizardComponent.OnPopupClosing");

        if (e.CloseReason != PopupCloseReason.Programmatically && Model.CurrentState == CheckOrphanedImageAssetsWizardComponentStateMachineState.Processing)
        {
            e.Cancel = true;
            // Fire and forget, so the Closing event returns at once instead of waiting for the
            // scan to wind down.
            BlazorFireAndForgetTaskRunner.Run("CheckOrphanedImageAssetsWizardComponent.checkStopActivationBackgroundWorker", async _ => { await checkStopActivationBackgroundWorker(); });
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// Holds _insideClosingHandler while stopping the scan, so the switch to UserCancelled does not
    /// trigger WizardCancel's close; the caller closes instead.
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

    /// <summary>
    /// If the modal was never closed, this stops any running scan and closes with UserCancelled,
    /// which coreClose turns into a Cancel result.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await safeCheckStopActivationBackgroundWorker();
            await coreClose(CheckOrphanedImageAssetsWizardComponentStateMachineState.UserCancelled);
        }
    }
}
