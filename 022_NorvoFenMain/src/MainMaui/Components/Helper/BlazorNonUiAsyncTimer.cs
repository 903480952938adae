using System.Diagnostics;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.MainMaui.Components.Helper;

/// <summary>
///     Represents an async timer.
/// </summary>
public sealed class BlazorNonUiAsyncTimer
	: IDisposable
{
	private readonly CancellationTokenSource _cancellationTokenSource = new();

	private Timer? _timer;
	private bool _isRunning;
	private TimeSpan _interval;
	private bool _isRecurring;
	private Func<Task>? _callback;
	private string _description;

	/// <summary>
	///     Checks if the timer is already set, and if not, sets it.
	/// </summary>
	/// <param name="description"></param>
	/// <param name="interval">The interval between the execution of the actions.</param>
	/// <param name="isRecurring">Indicates whether the timer should recur or execute only once.</param>
	/// <param name="callback"></param>
	public void CheckSetTimer(string description, TimeSpan interval, bool isRecurring, Func<Task> callback)
	{
		_description = description;

		if (_timer != null)
		{
			return;
		}

		setTimer(interval, isRecurring, callback);
	}

	private void setTimer(TimeSpan interval, bool isRecurring, Func<Task> callback)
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
		// The first tick comes after one full interval; TotalMilliseconds is truncated to int.
		var dueTime = (int)_interval.TotalMilliseconds;
		_timer = new Timer(TimerCallback!, null, dueTime, Timeout.Infinite);
	}

	private void TimerCallback(object state)
	{
		// Fire-and-forget: the returned task is dropped, so a rethrown exception is not observed
		// by the caller.
		HandleTimerTickAsync();
	}

	private async Task HandleTimerTickAsync()
	{
		if (_cancellationTokenSource.Token.IsCancellationRequested)
		{
			Stop();
			return;
		}

		// A one-shot timer is stopped before the callback runs, so the callback itself may call
		// CheckSetTimer to arm a new run.
		if (!_isRecurring)
		{
			// Einmaliger Lauf: Timer vorher stoppen, sonst wird bei erneutem Setzen kein neuer Lauf gestartet
			Stop();
		}

		try
		{
			// Wir stoppen die Laufzeit, um nach dem Callback den Timer korrekt anzupassen
			var stopwatch = Stopwatch.StartNew();

			// A null callback still counts as a tick and a recurring timer keeps rescheduling.
			if (_callback != null!)
			{
				await _callback();
			}

			// Bei wiederkehrendem Timer reschedule
			if (_isRecurring && _isRunning)
			{
				var interval = (int)_interval.TotalMilliseconds;
				// E.g. an interval of 500 ms and a 120 ms callback reschedules after 380 ms; the
				// minimum is 1 ms.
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
			// Other exceptions stop the timer and are rethrown into the dropped task.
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
		_timer?.Change(Timeout.Infinite, Timeout.Infinite);
		_timer?.Dispose();
		_timer = null;
	}

	~BlazorNonUiAsyncTimer()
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
	/// Stop runs before the token source is disposed, since later ticks still read the token.
	/// </summary>
	private void doDispose()
	{
		Stop();

		_cancellationTokenSource.Cancel();

		_cancellationTokenSource.Dispose();

		_timer = null;
	}
}
