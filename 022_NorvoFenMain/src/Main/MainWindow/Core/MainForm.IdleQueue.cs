using System;
using System.Threading.Tasks;
using NorvoFen.Main.Tools.Idle;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	/// <summary>
	/// The window's own idle queue (see Enqueue) also takes the host's calls with a description.
	/// </summary>
	public partial class MainForm
	{
		public void Add(string description, Action action)
		{
			((IIdleQueueProcessor)this).Enqueue(action);
		}

		public void AddAsync(string description, Func<Task> action)
		{
			((IIdleQueueProcessor)this).Enqueue(async () => await action());
		}
	}
}
