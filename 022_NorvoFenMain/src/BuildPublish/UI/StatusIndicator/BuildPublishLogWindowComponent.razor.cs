/*
 * Shows a live build log in a modal window and keeps it in step with a shared model. Each time
 * parameters are set, the component subscribes to the model's Changed event, copies its text,
 * marks the view for scrolling and calls Show on the model. Each change event copies the text
 * again and triggers a render. After that render, JavaScript scrolls the log to the bottom.
 * Closing by button or by the popup notifies the model once; Dispose covers teardown without a
 * close.
 */
using Blazored.Modal;
using Blazored.Toast;
using Blazored.Toast.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.BuildPublish.UI.StatusIndicator;

public sealed partial class BuildPublishLogWindowComponent : RalvenorComponentBase, IDisposable
{
	[Parameter]
	public BuildPublishLogWindowModel Model { get; set; } = default!;

	[CascadingParameter]
	private BlazoredModalInstance? BlazoredModal { get; set; }

	private bool didClose;
	private bool scrollToBottom;
	private string logText = string.Empty;

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		// Removing before adding keeps a single subscription when parameters are set repeatedly.
		Model.Changed -= OnModelChanged;
		Model.Changed += OnModelChanged;
		logText = Model.Text;
		scrollToBottom = true;
		Model.Show();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (!scrollToBottom)
		{
			return;
		}

		// The flag is cleared first, so only the render that follows a change scrolls.
		scrollToBottom = false;
		// If no element carries the data attribute, the script does nothing.
		await JSRuntime.InvokeVoidAsync(
			"eval",
			"const element = document.querySelector('[data-zp-build-log-text=\"true\"]'); if (element) element.scrollTop = element.scrollHeight;");
	}

	private void OnModelChanged()
	{
		// Changed may fire outside the renderer's context, so the update and StateHasChanged are
		// dispatched through InvokeAsync.
		InvokeAsync(() =>
		{
			logText = Model.Text;
			scrollToBottom = true;
			StateHasChanged();
		});
	}

	private async Task CopyToClipboardAsync()
	{
		await Clipboard.WriteTextAsync(logText);
		Toast.ShowSuccess("Protokoll erfolgreich in Zwischenablage kopiert.");
	}

	private Task ClearAsync()
	{
		Model.Clear();
		return Task.CompletedTask;
	}

	private async Task CloseAsync()
	{
		// Setting the flag first stops OnPopupClosed and Dispose from notifying the model a second
		// time.
		didClose = true;
		Model.NotifyModalClosed();
		await BlazoredModal!.CloseAsync(Blazored.Modal.Services.ModalResult.Ok());
	}

	private async Task OnPopupClosed()
	{
		if (!didClose)
		{
			await CloseAsync();
		}
	}

	public void Dispose()
	{
		Model.Changed -= OnModelChanged;

		// Teardown without CloseAsync still tells the model the window is gone.
		if (!didClose)
		{
			Model.NotifyModalClosed();
		}
	}
}
