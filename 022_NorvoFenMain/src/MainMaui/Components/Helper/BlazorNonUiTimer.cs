using System.Diagnostics;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.MainMaui.Components.Helper;

/// <summary>
///     Represents a timer that can be used to execute an action at a specified interval.
/// </summary>
public sealed class BlazorNonUiTimer
	: IDisposable
{
	private readonly CancellationTokenSource _cancellationTokenSource = new();

	private Timer? _timer;
	private bool _isRunning;
	private TimeSpan _interval;
	private bool _isRecurring;
	private Action? _callback;
	private string _description;

	/// <summary>
	///     Checks if the timer is already set, and if not, sets it.
	/// </summary>
	/// <param name="description"></param>
	/// <param name="interval">The interval between the execution of the actions.</param>
	/// <param name="isRecurring">Indicates whether the timer should recur or execute only once.</param>
	/// <param name="callback"></param>
	public void CheckSetTimer(string description, TimeSpan interval, bool isRecurring, Action callback)
	{
		_description = description;

		if (_timer != null)
		{
			return;
		}

		setTimer(interval, isRecurring, callback);
	}

	private void setTimer(TimeSpan interval, bool isRecurring, Action callback)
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
		// Truncated to whole milliseconds; a zero interval fires almost immediately.
		var dueTime = (int)_interval.TotalMilliseconds;
		_timer = new Timer(TimerCallback!, null!, dueTime, Timeout.Infinite);
	}

	private void TimerCallback(object state)
	{
		HandleTimerTickAsync();
	}

	/// <summary>
	/// Runs synchronously on a thread-pool thread despite the name; the callback does not run on
	/// the UI context.
	/// </summary>
	private void HandleTimerTickAsync()
	{
		if (_cancellationTokenSource.IsCancellationRequested)
		{
			Stop();
			return;
		}

		// A one-shot timer is cleared first, so CheckSetTimer may set a new one from within the
		// callback.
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

			_callback?.Invoke();

			// Bei wiederkehrendem Timer reschedule
			if (_isRecurring && _isRunning)
			{
				var interval = (int)_interval.TotalMilliseconds;
				// E.g. interval 2000 ms, callback 2500 ms gives Math.Max(1, -500) = 1 ms.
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
			// Not rethrown, so nothing escapes the thread-pool timer callback.
			LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
			Stop();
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

	/// <summary>
	/// The finalizer also cancels and disposes the token source, unless Dispose already suppressed
	/// it.
	/// </summary>
	~BlazorNonUiTimer()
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

	private void doDispose()
	{
		Stop();

		_cancellationTokenSource.Cancel();

		_cancellationTokenSource.Dispose();

		_timer = null;
	}
}
