/*
 * Runs actions once after a delay, with at most one pending WinForms timer per integer ID. Each
 * timer carries its ID in Tag. Scheduling again under the same ID first stops and disposes the
 * earlier timer, so only the latest action stays pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnlineHelper;

public class OneShotTimerController : IDisposable
{
	#region Fields

	private readonly List<Timer> _timers = new List<Timer>();

	#endregion Fields

	#region Destructors

	/// <summary>
	/// Finalisiert eine Instanz der <see cref="OneShotTimerController" />-Klasse vom Typ <see cref="OneShotTimerController" />.
	/// </summary>
	~OneShotTimerController()
	{
		doDispose();
	}

	#endregion Destructors

	public void RunDelayed(int uniqueID, int delayMilliSeconds, Action finishAction)
	{
		// Cancels any pending action for this ID before scheduling, including when the new action
		// runs at once.
		Stop(uniqueID);
		// A zero or negative delay runs the action synchronously, and no timer is created.
		if (delayMilliSeconds <= 0)
		{
			finishAction.Invoke();
			return;
		}
		Timer timer = new Timer { Tag = uniqueID, Interval = delayMilliSeconds };
		timer.Tick += ((object a, EventArgs b) =>
			{
				// Stopping inside Tick makes the action run only once. The timer stays in _timers
				// until Stop for its ID or disposal.
				timer.Stop();
				finishAction.Invoke();
			});
		_timers.Add(timer);
		timer.Start();
	}

	public void Stop(int uniqueID)
	{
		IEnumerable<Timer> matchingTimers = findTimerByUnique(uniqueID);
		foreach (Timer matchingTimer in matchingTimers)
		{
			checkDisposeExisting(matchingTimer);
		}
	}

	private void checkDisposeExisting(Timer existing)
	{
		if (existing != null)
		{
			existing.Stop();
			_timers.Remove(existing);
			existing.Dispose();
		}
	}

	private IEnumerable<Timer> findTimerByUnique(int uniqueID)
	{
		// ToArray materialises the matches so that checkDisposeExisting can remove timers from
		// _timers while Stop iterates them. The t?.Tag check skips entries nulled by doDispose.
		return _timers.Where((Timer t) => t?.Tag is int && (int)t.Tag == uniqueID).ToArray();
	}

	void IDisposable.Dispose()
	{
		doDispose();
		GC.SuppressFinalize(this);
	}

	private void doDispose()
	{
		for (int index = 0; index < _timers.Count; index++)
		{
			Timer timer = _timers[index];
			if (timer != null)
			{
				timer.Stop();
				timer.Dispose();
				// Entries are nulled rather than removed, so the index loop walks every slot.
				_timers[index] = null;
			}
		}
	}
}
