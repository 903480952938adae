// Control.InvokeAsync(Action, CancellationToken), which MainForm calls, came with WinForms on
// .NET 9; on .NET Framework it is added here. The callback runs on the control's UI thread through
// BeginInvoke; the task ends when it has run, with its exception, or cancelled when the token was
// cancelled before it ran.

#if NETFRAMEWORK
namespace System.Windows.Forms;

using System.Threading;
using System.Threading.Tasks;

internal static class ControlInvokeAsyncExtensions
{
    public static Task InvokeAsync(this Control control, Action callback, CancellationToken cancellationToken = default)
    {
        if (cancellationToken.IsCancellationRequested)
            return Task.FromCanceled(cancellationToken);

        var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        control.BeginInvoke(new Action(() =>
        {
            if (cancellationToken.IsCancellationRequested)
            {
                completion.TrySetCanceled(cancellationToken);
                return;
            }

            try
            {
                callback();
                completion.TrySetResult(true);
            }
            catch (Exception x)
            {
                completion.TrySetException(x);
            }
        }));

        return completion.Task;
    }
}
#endif
