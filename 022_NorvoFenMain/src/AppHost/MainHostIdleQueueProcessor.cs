/*
 * Runs queued UI work one item at a time when the WinForms message loop goes idle, with a
 * one-second timer as a second trigger. Callers must call Connect before Add or AddAsync. Those
 * two register each item with a PendingWorkTracker and then enqueue it. The Idle handler and the
 * timer tick both dequeue items through doProcess and processAction. Items dequeued from a timer
 * tick are posted to the current SynchronizationContext, and the posted callback then owns
 * disposing the item's registration. TryDrain pumps messages until the tracker reports idle or a
 * timeout passes, and TryDrainAndShutdown also stops new work and disconnects.
 */
using System.Collections.Concurrent;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.RuntimeBase.ThreadPooling;
using Timer = System.Windows.Forms.Timer;

namespace NorvoFen.Main.AppHost;

public sealed class MainHostIdleQueueProcessor : IIdleQueueProcessor
{
	/// <summary>
	/// Pause between polls in both drain loops. With a 1-second timeout the loops poll at most
	/// about 66 times, and fewer when DoEvents itself takes time.
	/// </summary>
	private const int drainingSleepMilliseconds = 15;
	/// <summary>
	/// Caps how many queued items one Idle or Tick event runs. At 1, each event runs at most one
	/// item.
	/// </summary>
	private const int maxItemsPerIdleEvent = 1;
	private const bool doEventsInIdleLoop = true;

	/// <summary>
	/// Null until Connect and again after disconnect. While set, it triggers doProcess every second
	/// even when no Idle event fires.
	/// </summary>
	private Timer? _timer;
	/// <summary>
	/// Gates Add, the drains and doProcess. While false, Add throws, the drains return the tracker
	/// state at once and the handlers skip work.
	/// </summary>
	private bool _didConnect;

	/// <summary>
	/// A ConcurrentQueue allows enqueueing from threads other than the one running the Idle and
	/// Tick handlers, which do the dequeuing.
	/// </summary>
	private readonly ConcurrentQueue<IdleQueueAsyncInfo> _idleQueueAsync = new();
	/// <summary>
	/// Holds one registration per queued item. The drains wait until it reports idle, which depends
	/// on each registration being disposed after its item runs.
	/// </summary>
	private readonly PendingWorkTracker _pendingWorkTracker = new();

	internal int PendingActionCount => _pendingWorkTracker.PendingCount;

	public MainHostIdleQueueProcessor()
	{
		LogAndTraceHelper.LogInfo(
			"[Idle] Idle-Queue-Processor initialisiert."
		);
	}

	/// <summary>
	/// Repeat calls without force return early. With force, an existing connection is torn down
	/// first, so this class never subscribes to Application.Idle twice.
	/// </summary>
	public MainHostIdleQueueProcessor Connect(bool force = false)
	{
		LogAndTraceHelper.LogInfo(
			"[Idle] Verbinde Idle-Queue-Processor."
		);

		if (_didConnect && !force)
		{
			LogAndTraceHelper.LogInfo(
				"[Idle] Idle-Queue-Processor bereits verbunden."
			);
			return this;
		}

		if (_didConnect)
		{
			disconnect("vor erneutem Verbinden");
		}

		_timer = new Timer()
		{
			Interval = 1_000
		};
		_timer.Tick += TimerTick;

		// Set before the handlers are attached, because doProcess skips all work while this is
		// false.
		_didConnect = true;

		System.Windows.Forms.Application.Idle += ApplicationOnIdleAsync;
		_timer.Start();

		LogAndTraceHelper.LogInfo(
			"[Idle] Idle-Queue-Processor wurde verbunden."
		);

		return this;
	}

	/// <summary>
	/// Undoes Connect by unsubscribing Idle, stopping and disposing the timer, then clearing the
	/// flag. Calling it while disconnected does nothing.
	/// </summary>
	private void disconnect(string? reason = null)
	{
		if (!_didConnect)
		{
			return;
		}

		string message = string.IsNullOrWhiteSpace(reason)
			? "[Idle] Trenne Idle-Queue-Processor."
			: $"[Idle] Trenne Idle-Queue-Processor {reason}.";
		LogAndTraceHelper.LogInfo(message);

		System.Windows.Forms.Application.Idle -= ApplicationOnIdleAsync;

		if (_timer is not null)
		{
			LogAndTraceHelper.LogInfo(
				"[Idle] Trenne Idle-Timer-Processor."
			);
			_timer.Stop();
			_timer.Dispose();
			_timer.Tick -= TimerTick;
			_timer = null;
		}

		_didConnect = false;
	}

	public void Reconnect()
	{
		LogAndTraceHelper.LogInfo(
			"[Idle] Verbinde Idle-Queue-Processor neu."
		);
		_ = Connect(force: true);
	}

	/// <summary>
	/// Blocks the caller until the tracker is idle (returns true) or the timeout passes (returns
	/// false). It pumps messages with DoEvents so the Idle handler, the timer and posted callbacks
	/// keep running meanwhile. InfiniteTimeSpan disables the timeout, and cancellation throws
	/// OperationCanceledException. When not connected, it returns the current idle state at once.
	/// </summary>
	public bool TryDrain(TimeSpan timeout, CancellationToken cancellationToken = default)
	{
		if (!_didConnect)
		{
			return _pendingWorkTracker.IsIdle;
		}

		var stopwatch = System.Diagnostics.Stopwatch.StartNew();
		bool hasTimeout = timeout != System.Threading.Timeout.InfiniteTimeSpan;

		LogAndTraceHelper.LogInfo(
			$"[Idle] Beginne Drain der Idle-Queue (offene Aktionen: {_pendingWorkTracker.PendingCount})."
		);

		while (true)
		{
			cancellationToken.ThrowIfCancellationRequested();

			if (_pendingWorkTracker.IsIdle)
			{
				LogAndTraceHelper.LogInfo(
					"[Idle] Idle-Queue wurde erfolgreich geleert."
				);
				return true;
			}

			// Processes pending window messages, including Idle and Tick, so queued items make
			// progress during the wait.
			System.Windows.Forms.Application.DoEvents();

			// Checked after the pump, so even a zero timeout gets one DoEvents round before
			// returning false.
			if (hasTimeout && stopwatch.Elapsed >= timeout)
			{
				LogAndTraceHelper.LogWarn(
					$"[Idle] Timeout beim Leeren der Idle-Queue. {_pendingWorkTracker.PendingCount} Aktion(en) verbleiben."
				);
				return false;
			}

			Thread.Sleep(millisecondsTimeout: drainingSleepMilliseconds);
		}
	}

	/// <summary>
	/// Same loop as TryDrain, but it first stops the tracker from accepting new work. It
	/// disconnects on both success and timeout, so afterwards Add throws until Connect is called
	/// again.
	/// </summary>
	public bool TryDrainAndShutdown(TimeSpan timeout, CancellationToken cancellationToken = default)
	{
		_pendingWorkTracker.StopAcceptingNewWork();
		if (!_didConnect)
		{
			return _pendingWorkTracker.IsIdle;
		}

		var stopwatch = System.Diagnostics.Stopwatch.StartNew();
		bool hasTimeout = timeout != System.Threading.Timeout.InfiniteTimeSpan;

		LogAndTraceHelper.LogInfo(
			$"[Idle] Beginne Shutdown der Idle-Queue (offene Aktionen: {_pendingWorkTracker.PendingCount})."
		);

		while (true)
		{
			cancellationToken.ThrowIfCancellationRequested();

			if (_pendingWorkTracker.IsIdle)
			{
				LogAndTraceHelper.LogInfo(
					"[Idle] Idle-Queue wurde erfolgreich geleert."
				);
				disconnect("nach erfolgreichem Leeren");
				return true;
			}

			System.Windows.Forms.Application.DoEvents();

			if (hasTimeout && stopwatch.Elapsed >= timeout)
			{
				LogAndTraceHelper.LogWarn(
					$"[Idle] Timeout beim Leeren der Idle-Queue. {_pendingWorkTracker.PendingCount} Aktion(en) verbleiben."
				);
				disconnect("nach Timeout");
				return false;
			}

			Thread.Sleep(millisecondsTimeout: drainingSleepMilliseconds);
		}
	}

	/// <summary>
	/// An async void handler must catch everything, because an exception escaping here would be
	/// rethrown on the UI context instead of being reported.
	/// </summary>
	private async void TimerTick(object? sender, EventArgs e)
	{
		try
		{
			await doProcess(nameof(TimerTick), fromTimer: true).ConfigureAwait(continueOnCapturedContext: true);
		}
		catch (Exception ex)
		{
			notifyAboutExceptionSafely(ex, nameof(TimerTick));
		}
	}

	private async void ApplicationOnIdleAsync(object? sender, EventArgs e)
	{
		try
		{
			await doProcess(nameof(ApplicationOnIdleAsync), fromTimer: false).ConfigureAwait(continueOnCapturedContext: true);
		}
		catch (Exception ex)
		{
			notifyAboutExceptionSafely(ex, nameof(ApplicationOnIdleAsync));
		}
	}

	/// <summary>
	/// Returns when disconnected, so a Tick or Idle event still in flight after disconnect does
	/// nothing. Failures are logged and rethrown for the calling handler to report.
	/// </summary>
	private async Task doProcess(string callerName, bool fromTimer)
	{
		if (!_didConnect)
		{
			LogAndTraceHelper.LogInfo(
				$"[Idle] Überspringe doProcess() (via {callerName}), weil der Idle-Queue-Processor nicht mehr verbunden ist."
			);
			return;
		}

		try
		{
			for (int counter = 0; counter < maxItemsPerIdleEvent; counter++)
			{
				if (counter > 0)
				{
					LogAndTraceHelper.LogInfo(
						$"[Idle] doProcess() (via {callerName} {(fromTimer ? "aus Timer" : "aus Idle")}), rufe Application.DoEvents auf."
					);
					System.Windows.Forms.Application.DoEvents();
				}

				// An empty queue ends the round.
				if (!_idleQueueAsync.TryDequeue(out IdleQueueAsyncInfo? action))
				{
					break;
				}

				if (action is null)
				{
					LogAndTraceHelper.LogError(
						$"[Idle] Ein leerer Queue-Eintrag wurde verworfen (via {callerName} {(fromTimer ? "aus Timer" : "aus Idle")})."
					);
					continue;
				}

				await processAction(action, callerName, fromTimer).ConfigureAwait(continueOnCapturedContext: true);
			}
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(
				ex,
				$"[Idle] [2] Fehler in doProcess() (via {callerName} {(fromTimer ? "aus Timer" : "aus Idle")}): {ex.GetMessageIntelligent()}"
			);
			throw;
		}
	}

	/// <summary>
	/// Runs one item, checking for async work first and then sync. From a timer tick it posts the
	/// work to the SynchronizationContext and returns at once, handing the registration to the
	/// posted callback. Otherwise it runs the work inline and disposes the registration in finally.
	/// Errors get context data, are logged and are rethrown.
	/// </summary>
	private async Task processAction(IdleQueueAsyncInfo action, string callerName, bool fromTimer)
	{
		string description = getActionDescription(action);
		// Records whether a posted callback took over disposing Completion, so the finally block
		// leaves that registration to the callback.
		bool completionOwnedByPostedCallback = false;

		try
		{
			if (action.ActionAsync is { } actionAsync)
			{
				LogAndTraceHelper.LogInfo(
					$"[Idle] Führe async-Action '{description}' {(fromTimer ? "aus Timer" : "aus Idle")} aus."
				);

				// If there is no SynchronizationContext, posting returns false and the action
				// falls through to run inline.
				if (fromTimer && tryPostAsyncAction(actionAsync, description, callerName, action.Completion))
				{
					completionOwnedByPostedCallback = true;
					return;
				}

				await invokeAsyncAction(actionAsync, description).ConfigureAwait(continueOnCapturedContext: true);
				return;
			}

			if (action.Action is { } actionSync)
			{
				LogAndTraceHelper.LogInfo(
					$"[Idle] Führe sync-Action '{description}' {(fromTimer ? "aus Timer" : "aus Idle")} aus."
				);

				if (fromTimer && tryPostSyncAction(actionSync, description, callerName, action.Completion))
				{
					completionOwnedByPostedCallback = true;
					return;
				}

				actionSync();
				return;
			}

			LogAndTraceHelper.LogError(
				$"[Idle] Keine sync-Action oder async-Action vorhanden für Action '{description}' {(fromTimer ? "aus Timer" : "aus Idle")}."
			);
		}
		catch (Exception ex)
		{
			// wasPosted is false here because posted work reports its own errors in
			// handlePostedActionException.
			addExceptionContext(ex, description, action.ActionAsync is not null, callerName, fromTimer, wasPosted: false);
			LogAndTraceHelper.LogError(
				ex,
				$"[Idle] [1] Fehler in Queue-Action '{description}' " +
				$"(via {callerName} {(fromTimer ? "aus Timer" : "aus Idle")}): {ex.GetMessageIntelligent()}"
			);
			throw;
		}
		finally
		{
			if (!completionOwnedByPostedCallback)
			{
				action.Completion.Dispose();
			}
		}
	}

	/// <summary>
	/// Post returns immediately, and the lambda later runs invokePostedAsyncAction on the context,
	/// which disposes completion. Returns false when there is no current context, leaving the
	/// caller to run the action directly.
	/// </summary>
	private static bool tryPostAsyncAction(Func<Task> action, string description, string callerName, PendingWorkTracker.Registration completion)
	{
		var syncContext = SynchronizationContext.Current;
		if (syncContext is null)
		{
			LogAndTraceHelper.LogWarn(
				"[Idle] Kein SynchronizationContext für async-Action '" + description + "' im Timer vorhanden; führe direkt aus."
			);
			return false;
		}

		syncContext.Post(async _ =>
		{
			await invokePostedAsyncAction(action, description, callerName, completion).ConfigureAwait(continueOnCapturedContext: true);
		}, null);
		return true;
	}

	private static bool tryPostSyncAction(Action action, string description, string callerName, PendingWorkTracker.Registration completion)
	{
		var syncContext = SynchronizationContext.Current;
		if (syncContext is null)
		{
			LogAndTraceHelper.LogWarn(
				"[Idle] Kein SynchronizationContext für sync-Action '" + description + "' im Timer vorhanden; führe direkt aus."
			);
			return false;
		}

		syncContext.Post(_ =>
		{
			invokePostedSyncAction(action, description, callerName, completion);
		}, null);
		return true;
	}

	/// <summary>
	/// Posted work has no caller to rethrow to, so exceptions are reported here instead of
	/// propagated, and the finally block disposes the registration.
	/// </summary>
	private static async Task invokePostedAsyncAction(Func<Task> action, string description, string callerName, PendingWorkTracker.Registration completion)
	{
		try
		{
			await invokeAsyncAction(action, description).ConfigureAwait(continueOnCapturedContext: true);
		}
		catch (Exception ex)
		{
			handlePostedActionException(ex, description, isAsync: true, callerName);
		}
		finally
		{
			completion.Dispose();
		}
	}

	private static void invokePostedSyncAction(Action action, string description, string callerName, PendingWorkTracker.Registration completion)
	{
		try
		{
			action();
		}
		catch (Exception ex)
		{
			handlePostedActionException(ex, description, isAsync: false, callerName);
		}
		finally
		{
			completion.Dispose();
		}
	}

	/// <summary>
	/// A delegate returning null would otherwise fail at await with a NullReferenceException. This
	/// check turns that into an InvalidOperationException naming the action.
	/// </summary>
	private static async Task invokeAsyncAction(Func<Task> action, string description)
	{
		Task task = action();
		if (task is null)
		{
			throw new InvalidOperationException(
				"Die async-Idle-Queue-Action '" + description + "' hat keinen Task zurückgegeben."
			);
		}

		await task.ConfigureAwait(continueOnCapturedContext: true);
	}

	/// <summary>
	/// Called only for posted timer work, so fromTimer and wasPosted are fixed to true.
	/// </summary>
	private static void handlePostedActionException(Exception exception, string description, bool isAsync, string callerName)
	{
		addExceptionContext(exception, description, isAsync, callerName, fromTimer: true, wasPosted: true);
		LogAndTraceHelper.LogError(
			exception,
			$"[Idle] Fehler in geposteter Queue-Action '{description}' (via {callerName} aus Timer): {exception.GetMessageIntelligent()}"
		);
		notifyAboutExceptionSafely(exception, callerName);
	}

	/// <summary>
	/// Attaches the item details to Exception.Data for whoever receives the exception later. A
	/// failure while writing is logged and swallowed, so the original exception still propagates.
	/// </summary>
	private static void addExceptionContext(Exception exception, string description, bool isAsync, string callerName, bool fromTimer, bool wasPosted)
	{
		try
		{
			exception.Data["ActionDescription"] = description;
			exception.Data["ActionAsync"] = isAsync;
			exception.Data["CallKind"] = fromTimer ? "aus Timer" : "aus Idle";
			exception.Data["CallerName"] = callerName;
			exception.Data["WasPosted"] = wasPosted;
		}
		catch (Exception dataException)
		{
			LogAndTraceHelper.LogError(
				dataException,
				"[Idle] Fehler beim Ergänzen des Exception-Kontexts für Action '" + description + "'."
			);
		}
	}

	/// <summary>
	/// Reports to MainHost.Instance. If reporting itself throws, that failure is logged along with
	/// the original message instead of escaping the async void handler or posted callback.
	/// </summary>
	private static void notifyAboutExceptionSafely(Exception exception, string callerName)
	{
		try
		{
			MainHost.Instance.NotifyAboutException(exception);
		}
		catch (Exception notifyException)
		{
			LogAndTraceHelper.LogError(
				notifyException,
				"[Idle] Fehler beim Melden einer Exception aus '" + callerName + "'. Ursprünglicher Fehler: " + exception.GetMessageIntelligent()
			);
		}
	}

	/// <summary>
	/// Falls back to a placeholder when the description is null or whitespace.
	/// </summary>
	private static string getActionDescription(IdleQueueAsyncInfo action)
	{
		string? description = action?.Description;
		if (!string.IsNullOrWhiteSpace(description))
		{
			return description;
		}
		return "(ohne Beschreibung)";
	}

	/// <summary>
	/// Enforces that Connect ran before Add or AddAsync.
	/// </summary>
	private void checkAlertIdleEventNotBound()
	{
		if (!_didConnect)
		{
			LogAndTraceHelper.LogWarn(
				"[Idle] Idle-Event nicht gebunden."
			);
			throw new InvalidOperationException(
				"Idle-Event nicht gebunden."
			);
		}
	}

	/// <summary>
	/// Registers with the tracker before enqueueing, so a drain that starts now already counts the
	/// item as pending. If Enqueue throws, the registration is disposed so the tracker does not
	/// wait on work that was never queued.
	/// </summary>
	public void Add(string description, Action action)
	{
		ArgumentException.ThrowIfNullOrWhiteSpace(description);
		ArgumentNullException.ThrowIfNull(action);
		checkAlertIdleEventNotBound();

		var completion = _pendingWorkTracker.Register();
		try
		{
			_idleQueueAsync.Enqueue(new IdleQueueAsyncInfo()
			{
				Action = action,
				Description = description,
				Completion = completion
			});
		}
		catch
		{
			completion.Dispose();
			throw;
		}
	}

	/// <summary>
	/// Same as Add, but stores a Func&lt;Task&gt; that is awaited when the item is processed.
	/// </summary>
	public void AddAsync(string description, Func<Task> action)
	{
		ArgumentException.ThrowIfNullOrWhiteSpace(description);
		ArgumentNullException.ThrowIfNull(action);
		checkAlertIdleEventNotBound();

		var completion = _pendingWorkTracker.Register();
		try
		{
			_idleQueueAsync.Enqueue(new IdleQueueAsyncInfo()
			{
				ActionAsync = action,
				Description = description,
				Completion = completion
			});
		}
		catch
		{
			completion.Dispose();
			throw;
		}
	}

	/// <summary>
	/// Add or AddAsync sets exactly one of Action or ActionAsync. Completion is the tracker
	/// registration that is disposed once the item has run.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("{Description}")]
	private sealed class IdleQueueAsyncInfo
	{
		public Action? Action { get; init; }
		public Func<Task>? ActionAsync { get; init; }
		public required string Description { get; init; }
		public required PendingWorkTracker.Registration Completion { get; init; }
	}
}
