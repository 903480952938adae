using System;
using System.Threading;

namespace NorvoFen.Main.AppHost;

/// <summary>
/// Counts the idle queue's work items that are queued or running: each item takes a registration
/// when it is queued and disposes it when it has run (or could not be queued). After
/// <see cref="StopAcceptingNewWork"/> no new registration is given out, so the count can only fall.
/// </summary>
internal sealed class PendingWorkTracker
{
	private int _pendingCount;
	private volatile bool _stopped;

	public int PendingCount => Volatile.Read(ref _pendingCount);

	public bool IsIdle => PendingCount == 0;

	public void StopAcceptingNewWork()
	{
		_stopped = true;
	}

	public Registration Register()
	{
		if (_stopped)
		{
			throw new InvalidOperationException("Die Idle-Queue nimmt keine neuen Aktionen mehr an, sie wird gerade beendet.");
		}

		Interlocked.Increment(ref _pendingCount);
		return new Registration(this);
	}

	/// <summary>
	/// One pending work item; disposing it more than once counts once.
	/// </summary>
	public sealed class Registration : IDisposable
	{
		private PendingWorkTracker? _owner;

		internal Registration(PendingWorkTracker owner)
		{
			_owner = owner;
		}

		public void Dispose()
		{
			var owner = Interlocked.Exchange(ref _owner, null);
			if (owner != null)
			{
				Interlocked.Decrement(ref owner._pendingCount);
			}
		}
	}
}
