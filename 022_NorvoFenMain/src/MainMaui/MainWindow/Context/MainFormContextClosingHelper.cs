/*
 * Coordinates a single window close across threads. BeginClose marks a close as started and
 * refuses a second one, NotifyCanClose completes the shared completion source, and
 * WaitUntilCanClose waits for that signal or a timeout. The volatile flag links the three calls,
 * and a wait only happens if BeginClose ran first. When the wait ends, by signal or timeout, the
 * flag is cleared so a later BeginClose is accepted again.
 */
using System;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.MainMaui.MainWindow.Context;

public sealed class MainFormContextClosingHelper
{
    private volatile bool _isInsideClosing;

    private bool IsInsideClosing
    {
        get => _isInsideClosing;
        set
        {
            _isInsideClosing = value;
        }
    }

    /// <summary>
    /// Created once per instance and completed at most once; after the first NotifyCanClose every
    /// later wait sees a finished task and returns at once.
    /// </summary>
    private readonly TaskCompletionSource<bool> _closeCompletionSource = new();

    /// <summary>
    /// kehrt sofort und nicht-blockierend zurück
    /// </summary>
    /// <returns>false wenn schon ein close im Gange, true ansonsten</returns>
    public bool BeginClose()
    {
        if (_isInsideClosing)
        {
            LogAndTraceHelper.LogWarn("[MFCCH] BeginClose: Already inside closing.");
            return false;
        }

        LogAndTraceHelper.LogInfo("[MFCCH] BeginClose: Inside closing.");
        IsInsideClosing = true;

        return true;
    }

    /// <summary>
    /// notify that close is complete - kehrt sofort und nicht-blockierend zurück
    /// </summary>
    public void NotifyCanClose()
    {
        LogAndTraceHelper.LogInfo("[MFCCH] NotifyCanClose: Can close now.");
        // TrySetResult ignores repeated calls instead of throwing, so calling this more than once
        // is harmless.
        _closeCompletionSource.TrySetResult(true);
    }

    /// <summary>
    /// Wait for close to complete
    /// </summary>
    /// <param name="timeout">maximum wait</param>
    public async Task WaitUntilCanClose(TimeSpan timeout)
    {
        if (!IsInsideClosing)
        {
            LogAndTraceHelper.LogWarn("[MFCCH] WaitUntilCanClose: Not inside closing.");
            // Without a preceding BeginClose nothing is awaited, even if NotifyCanClose was never
            // called.
            return;
        }

        LogAndTraceHelper.LogInfo("[MFCCH] WaitUntilCanClose: Waiting for close signal.");

        try
        {
            var completedTask = await
                    Task.WhenAny(_closeCompletionSource.Task, Task.Delay(timeout)).
                    ConfigureAwait(false)
                    ;

            // A timeout is only logged, not thrown, so the caller continues the same way in both
            // cases.
            if (completedTask == _closeCompletionSource.Task)
            {
                LogAndTraceHelper.LogInfo("[MFCCH] Close signal received.");
            }
            else
            {
                LogAndTraceHelper.LogWarn("[MFCCH] Timeout waiting for close signal.");
            }
        }
        finally
        {
            // Runs in finally so the flag is cleared even if the wait throws; after
            // ConfigureAwait(false) this may run on a pool thread.
            IsInsideClosing = false;
        }
    }
}
