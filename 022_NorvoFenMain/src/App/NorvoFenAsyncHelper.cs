/*
 * Waits synchronously for a configured task using a polling loop that can pump the WinForms
 * message queue. It also exposes two exception handlers: one that only logs, and one that also
 * passes the exception to the host.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.App;

internal static class NorvoFenAsyncHelper
{
    /// <summary>
    /// On timeout it logs a warning and returns default(T) instead of throwing. The do-while runs
    /// once even when maxWaitSeconds is 0. The logged duration lags one pass, so it shows 0 when
    /// the task is already done on the first check.
    /// </summary>
    public static T WaitAsyncTaskNaive<T>(this ConfiguredTaskAwaitable<T>.ConfiguredTaskAwaiter activeTask, string reason, bool doEventsDuringWait = true, int maxWaitSeconds = 5)
    {
        DateTime startTime = DateTime.Now;
        double waitSeconds = 0;
        Trace.TraceInformation("WaitAsyncTask: Waiting for '" + reason + "'.");
        do
        {
            if (doEventsDuringWait)
            {
                Application.DoEvents();
            }

            if (activeTask.IsCompleted)
            {
                Trace.TraceInformation($"WaitAsyncTask: Task is completed after {waitSeconds} seconds (reason: '{reason}').");
                return activeTask.GetResult();
            }

            waitSeconds = (DateTime.Now - startTime).TotalSeconds;
        } while (waitSeconds < maxWaitSeconds);

        LogAndTraceHelper.LogWarn($"WaitAsyncTask: Task is not completed after {maxWaitSeconds} seconds. (reason: '{reason}').");
        return default;
    }

    /// <summary>
    /// Interne Fehler (Backend-Status, Limits, …) – nur Protokoll, keine Nutzer-Dialoge.
    /// </summary>
    public static Action<Exception> SilentErrorLogger { get => new(x => LogAndTraceHelper.LogError(x, null)); }

    public static Action<Exception> ErrorLogger { get => new(x => { LogAndTraceHelper.LogError(x, null); MainHost.Instance.NotifyAboutException(x); }); }
}
