/*
 * Runs a callback after a delay, once or repeatedly, and dispatches it onto a Blazor component's
 * renderer when one is given. CheckSetTimer stores the settings and starts a one-shot
 * System.Threading.Timer. Each tick runs HandleTimerTickAsync, which invokes the callback and, for
 * recurring timers, re-arms the same timer for the rest of the interval, so ticks never overlap.
 * Stop and disposal halt it.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.UI.Helper;

public sealed class BlazorComponentAssociatedTimer : IDisposable
{
	private readonly SynchronizationContext? _syncContext;
	private readonly CancellationTokenSource _cancellationTokenSource;
	private Timer? _timer;
	private bool _isRunning;
	private TimeSpan _interval;
	private bool _isRecurring;
	private EventCallback _callback;
	private string _description;
	private RalvenorComponentBase _component;

	public BlazorComponentAssociatedTimer()
	{
		// Captured from the creating thread and used only as a fallback when no component is set.
		_syncContext = SynchronizationContext.Current;
		_cancellationTokenSource = new CancellationTokenSource();
	}

	public void CheckSetTimer(RalvenorComponentBase component,
		string description,
		TimeSpan interval,
		bool isRecurring,
		EventCallback callback)
	{
		// Component and description are updated on every call, but once a timer exists the
		// interval, recurrence and callback of the first call stay. Stop does not clear _timer, so
		// a stopped instance is not restarted here.
		_component = component;
		_description = description;

		if (_timer != null)
		{
			return;
		}

		this.setTimer(interval, isRecurring, callback);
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

		int milliseconds = (int)_interval.TotalMilliseconds;
		// Due time only, with no period: recurrence comes from the Change call after each
		// completed tick.
		_timer = new Timer(TimerCallback, null, milliseconds, Timeout.Infinite);
	}

	private void TimerCallback(object? state)
	{
		this.HandleTimerTickAsync();
	}

	private async Task HandleTimerTickAsync()
	{
		if (this._cancellationTokenSource.Token.IsCancellationRequested)
		{
			this.Stop();

			return;
		}

		// A one-shot timer is marked stopped before its callback runs, so the reschedule below is
		// skipped.
		if (!this._isRecurring)
		{
			this.Stop();
		}

		try
		{
			System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();

			if (this._component != null)
			{
				// Execute on UI thread (Blazor way)
				await this._component.InvokeAsyncFromExternal(async () => await this._callback.InvokeAsync());
			}
			else if (this._syncContext != null)
			{
				// Fallback: execute on the captured synchronization context
				Task? callbackTask = null;
				// Send runs synchronously on the captured context, so callbackTask is assigned
				// before it is awaited.
				this._syncContext.Send(_ => callbackTask = this._callback.InvokeAsync(), null);
				await callbackTask!;
			}
			else
			{
				// Last fallback: direct invocation
				await this._callback.InvokeAsync();
			}

			if (_isRecurring && _isRunning)
			{
				int milliseconds = (int)_interval.TotalMilliseconds;

				// Start the next time span slightly early for recurring timers so the interval still matches even if the callback takes some time.
				long x = Math.Max(1, milliseconds - sw.ElapsedMilliseconds);
				_timer?.Change(x, Timeout.Infinite);
			}
		}
		catch (InvalidOperationException e)
		{
			// InvalidOperationException is logged and swallowed after stopping the timer; any
			// other exception is also logged and stops the timer, but is rethrown.
			LogAndTraceHelper.LogWarn(e,
				$"Error in timer '{this._description}': {e.Message}. Ignoring and stopping timer.");

			// Stop Timer.
			this.Stop();
		}
		catch (Exception e)
		{
			LogAndTraceHelper.LogWarn(e,
				$"Error in timer '{this._description}': {e.Message}. Ignoring and stopping timer.");

			// Stop Timer.
			this.Stop();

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

	~BlazorComponentAssociatedTimer()
	{
		this.doDispose();
	}

	public ValueTask DisposeAsync()
	{
		this.doDispose();
		GC.SuppressFinalize(this);

		return ValueTask.CompletedTask;
	}

	public void Dispose()
	{
		this.doDispose();
		GC.SuppressFinalize(this);
	}

	private void doDispose()
	{
		this.Stop();

		this._cancellationTokenSource.Cancel();
		this._cancellationTokenSource.Dispose();

		this._timer = null;
	}
}
