// Stand-in part of Microsoft.AspNetCore.Components.WebView.WindowsForms: runs the renderer's work on
// the control's UI thread, where WebView2 must be called.

using System.Windows.Forms;

namespace Microsoft.AspNetCore.Components.WebView.WindowsForms;

internal sealed class WindowsFormsDispatcher : Dispatcher
{
    private readonly Control _control;

    public WindowsFormsDispatcher(Control control) => _control = control;

    public override bool CheckAccess() => !_control.InvokeRequired;

    public override Task InvokeAsync(Action workItem) => InvokeAsync(() =>
    {
        workItem();
        return true;
    });

    public override Task InvokeAsync(Func<Task> workItem) => InvokeAsync(async () =>
    {
        await workItem();
        return true;
    });

    public override Task<TResult> InvokeAsync<TResult>(Func<TResult> workItem) =>
        InvokeAsync(() => Task.FromResult(workItem()));

    public override async Task<TResult> InvokeAsync<TResult>(Func<Task<TResult>> workItem)
    {
        if (CheckAccess())
        {
            return await workItem();
        }

        var completion = new TaskCompletionSource<TResult>(TaskCreationOptions.RunContinuationsAsynchronously);
        _control.BeginInvoke(new Action(async () =>
        {
            try
            {
                completion.SetResult(await workItem());
            }
            catch (Exception exception)
            {
                completion.SetException(exception);
            }
        }));
        return await completion.Task;
    }
}
