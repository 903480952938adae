using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	/// <summary>
	/// The progress window's job when closing a project waits for many queued work items (see
	/// CloseWebProject).
	/// </summary>
	public partial class MainForm
	{
		/// <summary>
		/// Closes the project on the worker thread. Unless the user stopped waiting (then
		/// CloseWebProject completes the close itself), the window is brought to the closed state
		/// on the UI thread. <paramref name="finished"/> is set in any case.
		/// </summary>
		private Task closeWebProjectWorker(object sender, DoWorkEventArgs args, DirectoryInfo wantCopySdf, SyncBoolean cancelled, ManualResetEventSlim finished)
		{
			try
			{
				MainHost.Instance.Project.Close(WaitFinishedInfo.MainGroup, false);

				if (!cancelled.GetValue())
				{
					FormHelper.InvokeBlockingOnUiThread(this, new Action(() => completeCloseWebProject(wantCopySdf)));
				}
			}
			finally
			{
				finished.Set();
			}

			return Task.CompletedTask;
		}

		private static void closeWebProjectCancelButtonClicked(SyncBoolean cancelled, ManualResetEventSlim finished)
		{
			cancelled.SetValue(true);
		}
	}
}
