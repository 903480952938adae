using System;
using System.Threading.Tasks;

namespace NorvoFen.Main.Tools.Idle
{
	/// <summary>
	/// Queues actions that run later on the UI thread, when the application is idle. The host's
	/// processor (MainHost.IdleQueueProcessor) takes them with a description for its log; a plain
	/// Enqueue hands the action on without one.
	/// </summary>
	public interface IIdleQueueProcessor
	{
		void Add(string description, Action action);

		void AddAsync(string description, Func<Task> action);

		void Enqueue(Action action) => Add(action.Method.Name, action);

		/// <summary>
		/// Binds the queue anew to the UI thread's idle events (once the main window exists); a queue
		/// that its window runs itself has nothing to bind.
		/// </summary>
		void Reconnect()
		{
		}
	}
}
