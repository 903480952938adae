/*
 * Runs an EventCallback once or repeatedly, posting it to the synchronization context captured at
 * construction so Blazor components can update state from it. Each tick is a single-shot
 * System.Threading.Timer. A recurring timer is re-armed only after the callback finishes, with the
 * callback's run time taken off the interval, so ticks never overlap. Stop halts the timer.
 * Disposal stops it and cancels the token, which makes a later tick stop instead of running.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.MainMaui.Components.Helper
{
    public sealed class BlazorTimer : IDisposable
    {
        private Timer? _timer;
        private bool _isRunning;
        private TimeSpan _interval;
        private bool _isRecurring;
        private EventCallback _callback;
        private string _description;
        /// <summary>
        /// Null when the object is constructed off a context; the callback then runs directly on
        /// the timer's thread-pool thread.
        /// </summary>
        private readonly SynchronizationContext? _syncContext = SynchronizationContext.Current;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Checks if the timer is already set.
        /// </summary>
        public void CheckSetTimer(string description, TimeSpan interval, bool isRecurring, EventCallback callback)
        {
            // The description is updated on every call, but once a timer object exists the
            // interval, recurrence and callback of later calls are ignored. Stop leaves the
            // stopped timer in place, so calling this after Stop does not restart it.
            _description = description;
            if (_timer != null)
            {
                // Timer is already started
                return;
            }
            setTimer(interval, isRecurring, callback);
        }

        private void setTimer(TimeSpan interval, bool isRecurring, EventCallback callback)
        {
            if (_timer != null)
            {
                throw new InvalidOperationException("Timer is already set");
            }
            _interval = interval;
            _isRecurring = isRecurring;
            _callback = callback;
            StartTimer();
        }

        private void StartTimer()
        {
            if (_isRunning)
            {
                return;
            }

            _isRunning = true;
            // The due time is the interval and the period is infinite, so the timer fires once and
            // HandleTimerTickAsync re-arms it; a zero interval fires right away.
            _timer = new Timer(TimerCallback, null, (int)_interval.TotalMilliseconds, Timeout.Infinite);
        }

        private void TimerCallback(object? state)
        {
            // The timer callback cannot await, so the task is discarded, and an exception rethrown
            // from the tick only faults that task.
            _ = HandleTimerTickAsync();
        }

        private async Task HandleTimerTickAsync()
        {
            if (_cancellationTokenSource.Token.IsCancellationRequested)
            {
                // Stop the timer and do not reschedule
                Stop();
                return;
            }

            // A one-shot timer is stopped before its callback runs, so the re-arm check below
            // skips it.
            if (!_isRecurring)
            {
                Stop();
            }

            // An InvalidOperationException from the callback is logged and swallowed, while any
            // other exception is logged and rethrown; in both cases the timer stops.
            try
            {
                var stopwatch = Stopwatch.StartNew();

                // Ensure the callback is executed on the correct thread (important for Blazor)
                if (_syncContext != null)
                {
                    var completion = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                    // Send returns when the async lambda reaches its first await, so the
                    // TaskCompletionSource carries completion and exceptions of the whole callback
                    // back here. RunContinuationsAsynchronously keeps the rest of this method off
                    // the context.
                    _syncContext.Send(async _ =>
                    {
                        try
                        {
                            await _callback.InvokeAsync(null);
                            completion.SetResult();
                        }
                        catch (Exception e)
                        {
                            completion.SetException(e);
                        }
                    }, null);
                    await completion.Task;
                }
                else
                {
                    await _callback.InvokeAsync(null);
                }

                if (_isRecurring && _isRunning)
                {
                    var intervalMs = (int)_interval.TotalMilliseconds;
                    // Example: with an interval of 1000 ms and a callback taking 300 ms, the next
                    // tick comes in 700 ms; a callback taking 1200 ms hits the 1 ms floor.
                    var delay = Math.Max(1, intervalMs - stopwatch.ElapsedMilliseconds);
                    _timer?.Change(delay, Timeout.Infinite);
                }
            }
            catch (InvalidOperationException ex)
            {
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
                throw;
            }
        }

        public void Stop()
        {
            if (!_isRunning)
            {
                return;
            }

            _isRunning = false;
            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
            _timer?.Dispose();
        }

        ~BlazorTimer()
        {
            doDispose();
        }

        public ValueTask DisposeAsync()
        {
            doDispose();
            GC.SuppressFinalize(this);
#pragma warning disable RS0030 // Do not use banned APIs - normal dispose here
            return ValueTask.CompletedTask;
#pragma warning restore RS0030 // Do not use banned APIs
        }

        public void Dispose()
        {
            doDispose();
            GC.SuppressFinalize(this);
        }

        private void doDispose()
        {
            Stop();
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _timer = null;
        }
    }
}
