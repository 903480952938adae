/*
 * A modal popup that downloads the remote support tool through RemoteSupportToolDownloadProcessor
 * and then closes itself. The download starts on first render, and every state change updates the
 * title, progress text, spinner choice and footer, then re-renders through
 * InvokeAsync(StateHasChanged). The cancel button, closing the popup and disposal all go through
 * CancelProcessing. CancelProcessing cancels the shared token source and waits up to five seconds
 * for StartProcessing to signal the AutoResetEvent from its finally block. didOkOrCancel records
 * that the modal has already been closed, so a later cancel request returns without closing it
 * again.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Program.RemoteSupport.Logic;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Program.RemoteSupport;

/// <summary>
/// RemoteSupportDownloadComponent component.
/// </summary>
public sealed class RemoteSupportDownloadComponent : RalvenorComponentBase, IAsyncDisposable
{
	#region Fields And Properties

	[CascadingParameter]
	BlazoredModalInstance BlazoredModal { get; set; } = default!;

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	/// <summary>
	/// The token goes to the processor, and its cancelled state also switches the footer to the
	/// disabled "Wird abgebrochen" button.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new CancellationTokenSource();
	/// <summary>
	/// This is set only in StartProcessing's finally block. WaitOne(0) consumes the signal, so only
	/// one waiter observes it.
	/// </summary>
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);
	private StateMachineState currentState;

	private const string defaultProgressText = "Download läuft…";
	private const string defaultTitleCaption = "Fernwartung downloaden";
	private const string defaultCancelButtonText = "Abbrechen";

	private string titleCaption = defaultTitleCaption;
	private string progressText = defaultProgressText;
	private string cancelButtonText = defaultCancelButtonText;
	private bool useSpinner = true;

	private enum StateMachineState
	{
		Downloading,
		DownloadCompleted,
		UserCancelled,
		ErrorOccurred,
	}

	#endregion

	#region Component Live-Cycles

	/// <inheritdoc/>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// The download starts only on the first render, so later re-renders do not start it again.
		if (firstRender)
		{
			await StartProcessing();
		}
	}

	/// <inheritdoc cref="IAsyncDisposable"/>
	public async ValueTask DisposeAsync()
	{
		// If the component is disposed before it closes itself, a running download is cancelled.
		if (!didOkOrCancel)
		{
			await CancelProcessing();
		}
	}

	#endregion

	#region Rendering

	/// <inheritdoc/>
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
		// A popup closed by its close button reaches OnPopupClosed and, through it, cancellation.
		builder.AddComponentParameter(11, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(12, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(info => header =>
		{
			header.AddContent(13, titleCaption);
		}));

		builder.AddAttribute(14, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(info => body =>
		{
			body.OpenElement(15, "div");
			body.AddAttribute(16, "data-bs-theme", "light");
			if (useSpinner)
			{
				body.OpenElement(17, "div");
				body.AddAttribute(18, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
				body.OpenComponent<LoadingSpinner>(19);
				body.AddComponentParameter(20, "AlternativeText", progressText);
				body.CloseComponent();
				body.CloseElement();
			}
			else
			{
				body.OpenComponent<Loading>(21);
				body.AddComponentParameter(22, "AlternativeText", progressText);
				body.CloseComponent();
			}
			body.CloseElement();
		}));

		builder.AddAttribute(23, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(info => footer =>
		{
			// Once cancellation is requested, this disabled button replaces the footer whatever
			// cancelButtonText holds.
			if (_wantCancel.IsCancellationRequested)
			{
				footer.AddMarkupContent(24, "<button class=\"btn btn-primary\" disabled>Wird abgebrochen</button>");
				return;
			}

			// An empty cancelButtonText hides the button. The label always shows the default
			// constant, and the field only decides whether the button appears.
			if (!string.IsNullOrEmpty(cancelButtonText))
			{
				footer.OpenElement(25, "button");
				footer.AddAttribute(26, "class", "btn btn-secondary");
				footer.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelProcessing));
				footer.AddContent(28, defaultCancelButtonText);
				footer.CloseElement();
			}
		}));

		builder.CloseComponent();
	}

	#endregion

	#region Component Helpers

	/// <summary>
	/// This is set just before each CloseAsync call on the modal.
	/// </summary>
	private bool didOkOrCancel = false;

	private async Task StartProcessing()
	{
		try
		{
			await startProcessingDownload();
		}
		catch (OperationCanceledException)
		{
			titleCaption = defaultTitleCaption;
			useSpinner = false;
			progressText = "Update-Prüfung abgebrochen.";
			await InvokeAsync(StateHasChanged);

			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(true));
			return;
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex, "Error during update check.");
			titleCaption = defaultTitleCaption;
			useSpinner = false;
			progressText = "Fehler beim Download: " + ex.Message;
			currentState = StateMachineState.ErrorOccurred;
			await InvokeAsync(StateHasChanged);
			return;
		}
		finally
		{
			// This runs on every outcome, so CancelProcessing's wait can end early instead of
			// after the full five seconds.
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
		// Processor failures come back in the result rather than as exceptions. The result is not
		// inspected, so the completed state follows whether the tool started or the online command
		// ran.
		var processorResult = await new RemoteSupportToolDownloadProcessor().StartProcessingAsync(
			_wantCancel.Token,
			async (string message, CancellationToken ct) =>
			{
				ct.ThrowIfCancellationRequested();
				await InvokeAsync(() =>
				{
					useSpinner = true;
					// The ?? guards against a null coming back from IfNullOrEmpty.
					progressText = message.IfNullOrEmpty(defaultProgressText) ?? defaultProgressText;
					StateHasChanged();
				});
			});

		currentState = StateMachineState.DownloadCompleted;
		useSpinner = false;
		progressText = $"Download abgeschlossen.";
		cancelButtonText = "";
		await InvokeAsync(StateHasChanged);
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(true));
	}

	private async Task CancelProcessing()
	{
		await _wantCancel.CancelAsync();
		await InvokeAsync(StateHasChanged);

		// The handle is polled every 100 ms. After 50 delays the budget reaches 0, and the next
		// check breaks out even if the handle was never set.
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

		// The processing path may have already closed the modal during the wait.
		if (didOkOrCancel)
		{
			return;
		}

		currentState = StateMachineState.UserCancelled;
		useSpinner = false;
		progressText = $"Download abgebrochen.";
		cancelButtonText = "";
		await InvokeAsync(StateHasChanged);
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(true));
	}

	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await CancelProcessing();
		}
	}

	#endregion
}
