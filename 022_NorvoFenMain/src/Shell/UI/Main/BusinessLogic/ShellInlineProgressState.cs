/*
 * Holds the UI state for a large progress display on a page: running, visible, text and an
 * optional cancel action. RunAsync leaves timing to ShellLongProgressRunner and passes ShowAsync
 * and HideAsync as callbacks, so the panel appears only for slow work. RunImmediateAsync shows the
 * panel at once. Every change invokes the optional callback so the owning component can re-render.
 * Both run methods reset all fields in finally, even when the worker throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;

/// <summary>
/// Einfacher Shell-Zustand für einen großen page-lokalen Fortschritt direkt auf der Inlineseite.
/// </summary>
public sealed class ShellInlineProgressState
{
    /// <summary>
    /// May be null, in which case state changes are made without any notification.
    /// </summary>
    private Func<Task> notifyStateHasChangedAsync;
    private const string CancellingProgressText = "Wird abgebrochen…";

    public ShellInlineProgressState(Func<Task> stateChangedAsync = null)
    {
        this.notifyStateHasChangedAsync = stateChangedAsync;
    }

    public bool IsRunning { get; private set; }

    public bool IsVisible { get; private set; }

    public string Text { get; private set; }

    public Action CancelRequested { get; private set; }

    public bool IsCancelRequested { get; private set; }

    /// <summary>
    /// Cancelling is possible only while the current show request supplied a CancelRequested
    /// action.
    /// </summary>
    public bool CanCancel => this.CancelRequested != null;
    public string CancelButtonText => this.IsCancelRequested ? CancellingProgressText : "Abbrechen";

    /// <summary>
    /// Führt Arbeit aus und zeigt den großen Progress nur dann als Overlay, wenn sie länger braucht.
    /// </summary>
    public async Task<ShellLongProgressResult> RunAsync(
        Func<CancellationToken, Task> worker,
        string text = null,
        bool canCancel = false,
        TimeSpan? showIfWorksLongerThan = null)
    {
        // IsRunning is published before the runner starts, so the page can react even while the
        // overlay is still hidden.
        this.IsRunning = true;
        await this.notifyChangedAsync();
        try
        {
            return await ShellLongProgressRunner.RunWithPanelAsync(
                worker,
                this.ShowAsync,
                this.HideAsync,
                text,
                canCancel,
                showIfWorksLongerThan);
        }
        finally
        {
            // Reset even when the worker throws or is cancelled, so the next run starts from a
            // clean state.
            this.IsRunning = false;
            this.IsVisible = false;
            this.CancelRequested = null;
            this.IsCancelRequested = false;
            await this.notifyChangedAsync();
        }
    }

    public async Task RunImmediateAsync(Func<Task> worker, string text = null)
    {
        ArgumentNullException.ThrowIfNull(worker);
        this.IsRunning = true;
        await this.ShowAsync(new LoadingPanelShowRequest
        {
            Text = text,
        });
        // Yielding makes the rest of the method run asynchronously after the panel is shown,
        // before the worker starts.
        await Task.Yield();
        try
        {
            await worker();
        }
        finally
        {
            this.IsRunning = false;
            this.IsVisible = false;
            this.CancelRequested = null;
            this.IsCancelRequested = false;
            await this.notifyChangedAsync();
        }
    }

    public void RequestCancel()
    {
        // A local copy is taken so that the action invoked is the same one that was checked.
        var cancelRequested = this.CancelRequested;
        // Repeated requests after the first, and requests when cancelling is not possible, do
        // nothing.
        if (cancelRequested == null || this.IsCancelRequested)
        {
            return;
        }

        this.IsCancelRequested = true;
        this.Text = CancellingProgressText;
        // The notification is not awaited, so the cancel action runs without waiting for the
        // re-render.
        _ = this.notifyChangedAsync();
        cancelRequested();
    }

    private async Task ShowAsync(LoadingPanelShowRequest request)
    {
        this.Text = request.Text;
        this.CancelRequested = request.CancelRequested;
        // A new show clears any earlier cancel request.
        this.IsCancelRequested = false;
        this.IsVisible = true;
        await this.notifyChangedAsync();
    }

    private async Task HideAsync()
    {
        this.IsVisible = false;
        this.CancelRequested = null;
        this.IsCancelRequested = false;
        await this.notifyChangedAsync();
    }

    private async Task notifyChangedAsync()
    {
        if (this.notifyStateHasChangedAsync != null)
        {
            await this.notifyStateHasChangedAsync();
        }
    }
}

/// <summary>
/// Returned by RunAsync. WasCancelled reports whether the run ended by cancellation.
/// </summary>
public sealed class ShellLongProgressResult
{
    public bool WasCancelled { get; init; }
}
