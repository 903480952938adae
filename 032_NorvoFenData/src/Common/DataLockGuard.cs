using System;
using System.Diagnostics;
using System.Threading;

namespace NorvoFen.Data.Common
{
	// *****************************************************

	/// <summary>
	/// Wrapper für general Thread-Locking bei Datenzugriffen
	/// </summary>	
	public sealed class DataLockGuard : IDisposable
	{
		// *****************************************************

		private object? _lockObject;

		// ******************************************

		/// <summary>
		/// Timeout - Zeit in Millisekunden
		/// </summary>
		public static int LockTimeOutMS { get; set; } = 10000;

		/// <summary>
		/// Anzahl, der Wiederholungen, wenn der Timeout eintritt.
		/// </summary>
		public static int LockRetryCount
		{
			get;
			set;
		} = 3;

		/// <summary>
		/// Ruhezeit in Millisekunden bei neuem Aufruf des Locks
		/// </summary>
		public static int LockSleepMS { get; set; } = 2000;

		// ******************************************

		/// <summary>
		/// Erzeugt einen neuen Lock-Wrapper und sperrt das Lock-Objekt
		/// </summary>
		/// <param name="lockObject">Lock-Objekt</param>
		public DataLockGuard(object? lockObject)
		{
			// With a null lock object no lock is taken, and disposal does nothing.
			if (lockObject != null)
			{
				_lockObject = lockObject;

				int tryCount = 0;
				while (true)
				{
					bool locked = false;
					// Each attempt waits up to LockTimeOutMS.
					Monitor.TryEnter(_lockObject, LockTimeOutMS, ref locked);

					if (locked)
					{
						break;
					}

					{
						// The counter only advances when retries are enabled.
						if (LockRetryCount > 0)
						{
							tryCount++;
						}

						// With the defaults of 10000 ms, 3 retries and a 2000 ms sleep, there are
						// four failed attempts before the throw. That is up to 4×10 s + 3×2 s = 46
						// s. A retry count of 0 or less throws after the first timeout.
						if ((LockRetryCount <= 0) || (tryCount > LockRetryCount))
						{
							Trace.TraceWarning("Achtung! Datenbank-Zugriff kann nicht gesperrt werden. Werfe Exception.");
							throw new DataErrorException("Datenbank-Zugriff kann nicht gesperrt werden.")
							{
								Data =
								{
									{ "Timeout milliseconds", LockTimeOutMS },
									{ "Lock retry count", LockRetryCount },
									{ "Current loop count", tryCount },
								},
							};
						}

						GC.Collect();
						Thread.Sleep(LockSleepMS);
						continue;
					}
				}
			}
		}

		// ******************************************

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public void Dispose()
		{
			// hätte man schon frühzeitig disposed, muss das GC nicht mehr kommen und aufräumen (finalisieren)...
			if (_lockObject != null)
			{
				GC.SuppressFinalize(this);
				doDispose();
			}
		}

		// ******************************************

		/// <summary>
		/// Finalisiert eine Instanz der DataLockGuard-Klasse
		/// </summary>
		~DataLockGuard()
		{
			// Sollte tatsächlich der GC mal kommen, dann wenigstens aufräumen...
			if (_lockObject != null)
				doDispose();
		}

		// ******************************************

		private void doDispose()
		{
			// The finalizer runs on the finalizer thread, which does not own the monitor. There
			// Monitor.Exit throws SynchronizationLockException, and that is swallowed.
			try
			{
				if (_lockObject != null)
					Monitor.Exit(_lockObject);
			}
			catch (SynchronizationLockException)
			{
			}

			// Clearing the field makes a second Dispose, or a later finalizer, a no-op.
			_lockObject = null;
		}
		// ******************************************
	}
}
