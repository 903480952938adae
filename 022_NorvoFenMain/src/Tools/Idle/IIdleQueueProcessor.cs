using System;
using System.Threading.Tasks;

namespace NorvoFen.Main.Tools.Idle
{
	/// <summary>
	/// Runs work on the UI thread when the application is idle (MainHost.IdleQueueProcessor):
	/// queued with a description for the log, synchronous or awaited.
	/// </summary>
	public interface IIdleQueueProcessor
	{
		void Add(string description, Action action);

		void AddAsync(string description, Func<Task> action);

		/// <summary>
		/// Binds the processor anew to the application's idle event and timer (after the main
		/// window was created again).
		/// </summary>
		void Reconnect();
	}
}
