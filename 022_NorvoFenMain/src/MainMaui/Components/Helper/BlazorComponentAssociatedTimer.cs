using System.Diagnostics;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Base;

namespace NorvoFen.Main.MainMaui.Components.Helper;

/// <summary>
///     Represents a timer that can be used to execute an action at a specified interval.
///     Even when updates calls from outside (other than Blazor)
/// </summary>
public sealed class BlazorComponentAssociatedTimer
	: IDisposable
{
	/// <summary>
	/// Captured at construction, so the fallback dispatch targets the context of the constructing
	/// thread.
	/// </summary>
	private readonly SynchronizationContext? _syncContext = SynchronizationContext.Current;

	private readonly CancellationTokenSource _cancellationTokenSource = new();

	private Timer? _timer;
	private bool _isRunning;
	private TimeSpan _interval;
	private bool _isRecurring;
	private EventCallback _callback;
	private string _description;
	private RalvenorComponentBase _component;

	/// <summary>
	///     Checks if the timer is already set, and if not, sets it.
	/// </summary>
	/// <param name="component"></param>
	/// <param name="description"></param>
	/// <param name="interval">The interval between the execution of the actions.</param>
	/// <param name="isRecurring">Indicates whether the timer should recur or execute only once.</param>
	/// <param name="callback"></param>
	public void CheckSetTimer(RalvenorComponentBase component, string description, TimeSpan interval, bool isRecurring,
		EventCallback callback)
	{
		// Component and description are replaced on every call, even when an existing timer is
		// kept.
		_component = component;
		_description = description;

		if (_timer != null)
		{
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
		// The timer is one-shot (period Infinite); recurring runs are rescheduled after each tick,
		// so ticks never overlap.
		var dueTime = (int)_interval.TotalMilliseconds;
		_timer = new Timer(TimerCallback!, null!, dueTime, Timeout.Infinite);
	}

	private void TimerCallback(object state)
	{
		// Not awaited: exceptions rethrown by the handler end up in the unobserved task, not on
		// the timer thread.
		HandleTimerTickAsync();
	}

	private async Task HandleTimerTickAsync()
	{
		if (_cancellationTokenSource.Token.IsCancellationRequested)
		{
			Stop();
			return;
		}

		if (!_isRecurring)
		{
			// Einmaliger Lauf: Vorher schon stoppen,
			// damit setTimer() bei erneutem Aufruf einen neuen Timer anlegen kann.
			Stop();
		}

		try
		{
			// Wir stoppen die Laufzeit, um nach dem Callback den Timer korrekt anzupassen
			var stopwatch = Stopwatch.StartNew();

			// Preferred path: dispatch through the component so the callback runs on the renderer.
			if (_component != null!)
			{
				await _component.InvokeAsyncFromExternal(async () => { await _callback.InvokeAsync(); });
			}
			else if (_syncContext != null!)
			{
				Task callbackTask = null!;
				_syncContext.Send(_ => { callbackTask = _callback.InvokeAsync(); }, null);
				await callbackTask;
			}
			else
			{
				await _callback.InvokeAsync();
			}

			// Bei wiederkehrendem Timer reschedule
			if (_isRecurring && _isRunning)
			{
				var interval = (int)_interval.TotalMilliseconds;
				// Subtracts the callback's run time to keep the start-to-start spacing; e.g. 1000
				// ms interval and 300 ms callback gives a 700 ms delay, and a callback longer than
				// the interval gives 1 ms.
				var delay = Math.Max(1, interval - stopwatch.ElapsedMilliseconds);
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

	/// <summary>
	///     Stops the timer.
	/// </summary>
	public void Stop()
	{
		if (!_isRunning)
		{
			return;
		}

		_isRunning = false;
		// Disarmed before disposal so no further tick is queued; setting null lets CheckSetTimer
		// create a new timer.
		_timer?.Change(Timeout.Infinite, Timeout.Infinite);
		_timer?.Dispose();
		_timer = null;
	}

	~BlazorComponentAssociatedTimer()
	{
		doDispose();
	}

	public ValueTask DisposeAsync()
	{
		doDispose();

		GC.SuppressFinalize(this);
		return ValueTask.CompletedTask;
	}

	public void Dispose()
	{
		doDispose();
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Order matters: Stop before Cancel, and Cancel before Dispose, because a disposed source
	/// cannot be cancelled.
	/// </summary>
	private void doDispose()
	{
		Stop();

		_cancellationTokenSource.Cancel();

		_cancellationTokenSource.Dispose();

		_timer = null;
	}
}
