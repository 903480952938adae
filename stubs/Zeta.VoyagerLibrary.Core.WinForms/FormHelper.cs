// Stand-in for Zeta.VoyagerLibrary.Core.WinForms.Common.FormHelper / InvokeMode / IGetSetValue of the
// maker's library (written from their callers): runs code on the UI thread of a control, waiting
// for it (blocking) or not. The callers name the two invoke modes in many ways; each name below is
// one of the two values.
using System.Windows.Forms;

namespace Zeta.VoyagerLibrary.Core.WinForms.Common;

public enum InvokeMode
{
    Blocking = 0,
    Sync = Blocking,
    Synchronous = Blocking,
    Synchronously = Blocking,
    BlockingInvoke = Blocking,
    InvokeBlocking = Blocking,
    ExceptionBlocking = Blocking,
    Invoke = Blocking,
    InvokeAndWait = Blocking,
    InvokeIfMarshallingRequires = Blocking,
    InvokeRequired = Blocking,
    InvokeOrError = Blocking,
    Required = Blocking,
    Wait = Blocking,
    WaitTillDone = Blocking,
    Try = Blocking,
    BlockUi = Blocking,

    NonBlocking = 1,
    Async = NonBlocking,
    Asynchronous = NonBlocking,
    Asynchronously = NonBlocking,
    AsyncInSendContext = NonBlocking,
    InvokeAsynchronously = NonBlocking,
    BeginInvoke = NonBlocking,
    AllowAsync = NonBlocking,
    AllowQueingAndContinueWhenWorkerBusy = NonBlocking,
    PostWithExceptionSafe = NonBlocking,
    ShowImmediately = NonBlocking,
    Continue = NonBlocking,
}

/// <summary>
/// A control whose value can be read and set as one object.
/// </summary>
public interface IGetSetValue
{
    object? ControlValue { get; set; }
}

public static class FormHelper
{
    /// <summary>
    /// Runs the action on the control's UI thread: directly when already there (or when the control
    /// has no handle yet), else through Invoke (blocking) or BeginInvoke (non-blocking).
    /// </summary>
    public static void InvokeOnUiThread(this Control? control, InvokeMode mode, Action action)
    {
        if (control == null || control.IsDisposed || !control.IsHandleCreated || !control.InvokeRequired)
        {
            action();
        }
        else if (mode == InvokeMode.NonBlocking)
        {
            control.BeginInvoke(action);
        }
        else
        {
            control.Invoke(action);
        }
    }

    /// <summary>
    /// Starts an asynchronous action on the control's UI thread; the task ends with the action's
    /// task (for a non-blocking mode it is started through BeginInvoke).
    /// </summary>
    public static Task InvokeOnUiThread(this Control? control, InvokeMode mode, Func<Task> action)
    {
        if (control == null || control.IsDisposed || !control.IsHandleCreated || !control.InvokeRequired)
        {
            return action();
        }

        if (mode == InvokeMode.NonBlocking)
        {
            var started = new TaskCompletionSource<Task>();
            control.BeginInvoke(new Action(() =>
            {
                try
                {
                    started.SetResult(action());
                }
                catch (Exception x)
                {
                    started.SetException(x);
                }
            }));
            return started.Task.Unwrap();
        }

        return (Task)control.Invoke(action);
    }

    /// <summary>The callers' short form on the control itself: waits for the action.</summary>
    public static void InvokeOnUiThread(this Control? control, Action action) => InvokeOnUiThread(control, InvokeMode.Blocking, action);

    public static void InvokeBlockingOnUiThread(this Control? control, Action action) => InvokeOnUiThread(control, InvokeMode.Blocking, action);

    public static void InvokeNonBlockingOnUiThread(this Control? control, Action action) => InvokeOnUiThread(control, InvokeMode.NonBlocking, action);

    public static T InvokeBlockingOnUiThread<T>(this Control? control, Func<T> func)
    {
        var result = default(T)!;
        InvokeOnUiThread(control, InvokeMode.Blocking, () => result = func());
        return result;
    }

    /// <summary>
    /// The nearest parent (the control itself too, with includeSelf) of the type, or null.
    /// </summary>
    public static T? FindParentOfType<T>(Control? control, bool includeSelf) where T : Control
    {
        for (var current = includeSelf ? control : control?.Parent; current != null; current = current.Parent)
        {
            if (current is T found) return found;
        }

        return null;
    }

    /// <summary>
    /// The first control of the type among all children, depth first, or null.
    /// </summary>
    public static T? DeepFindControlOfType<T>(Control? parent) where T : Control
    {
        if (parent == null) return null;

        foreach (Control child in parent.Controls)
        {
            if (child is T found) return found;
            if (DeepFindControlOfType<T>(child) is { } deep) return deep;
        }

        return null;
    }
}
