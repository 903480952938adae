/*
 * Runs an action on the calling thread, either at once or after a delay, through a one-shot
 * Windows Forms timer.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace NorvoFen.Main.Tools.Idle
{
	internal static class GuiTimer
	{
		public static void Start(Action action, int delayMilliseconds = ShortDelay)
		{
			// Background threads are rejected even for zero delay, so a call's validity never
			// depends on its delay.
			if (Thread.CurrentThread.IsBackground)
			{
				if (delayMilliseconds <= 0)
				{
					throw new Exception($"{nameof(GuiTimer)}.{nameof(Start)}() kann nur in einem Vordergrund-Thread aufgerufen werden. Die Wartezeit ist zwar 0, aber aus Gründen der Konsistenz ist auch dann kein Aufruf aus einem Hintergrund-Thread möglich.");
				}

				throw new Exception($"{nameof(GuiTimer)}.{nameof(Start)} kann nur in einem Vordergrund-Thread aufgerufen werden.");
			}

			if (delayMilliseconds <= 0)
			{
				action();
				return;
			}

			var t = new System.Windows.Forms.Timer { Interval = delayMilliseconds };
			t.Tick += (a, b) =>
			{
				// Stopping and disposing before the action runs makes the timer fire exactly once.
				// If the action throws, the timer is already released.
				t.Stop();
				t.Dispose();

				action();
			};
			t.Start();
		}

		/// <summary>
		/// Default delay in milliseconds.
		/// </summary>
		public const int ShortDelay = 200;
	}
}
