/*
 * Closes the current project from code by first tearing down anything that could still be running.
 * It switches off the non-blocking GUI flag, cancels active build/publish work and waits for it
 * behind a progress dialog, then closes every other open form with a Cancel result. Finally it
 * queues a close-project message to the main page. The cancelable is checked before starting and
 * before each form closes, and the flag is restored afterwards whether or not a check aborts the
 * run.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.UserWhishes.ChangedEventHandling;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using System.Threading.Tasks;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.Main.Publishing;
using NorvoFen.Main.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApi;
using NorvoFen.RuntimeGui.Threading;

namespace NorvoFen.Main.Project.Closing;

internal sealed class HighLevelMainProjectCloser
{
	private Cancelable m_cancelable;
	/// <summary>
	/// Can be null: it is only invoked with ?., so no progress text appears then.
	/// </summary>
	private ProgressReporter m_progressReporter;

	public HighLevelMainProjectCloser(Cancelable cancelable, ProgressReporter progressReporter)
	{
		m_cancelable = cancelable;
		m_progressReporter = progressReporter;
	}

	public void CancelEverythingAndCloseProject()
	{
		// Captured before the other forms close; the queued action later dereferences it with !,
		// assuming a main form exists.
		MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;
		bool before = MainHost.Instance.IsNonblockingGui;
		MainHost.Instance.IsNonblockingGui = false;
		try
		{
			m_cancelable.CheckThrowCancel();

			m_progressReporter?.Invoke(false, "Schließe Projekt…");

			BuildPublishUIController? bpc = BuildPublishUIController.Instance;
			if (bpc != null && !bpc.IsIdle)
			{
				BackgroundWorkerLongProgressGuiParameters parameters = new();
				parameters.Worker = (sender, e) =>
				{
					bpc.CancelProcessingAndWait("Projekt wird geschlossen.");
					return Task.CompletedTask;
				};
				parameters.Text = Properties.Resources.MainForm_mainForm_FormClosing_Cancelling_operation;
				parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.Fake;

				using (new BackgroundWorkerLongProgressGui(parameters))
				{
				}
			}

			// ToList takes a snapshot first, because closing forms while enumerating the live
			// OpenForms collection would change it during the loop.
			System.Windows.Forms.Application.OpenForms
				.Cast<Form>()
				.NotOfType<Form, MainShellForm>()
				.ToList()
				.ForEach(form =>
				{
					m_cancelable.CheckThrowCancel();
					form.DialogResult = DialogResult.Cancel;
					form.Close();
				});

			// The main page closes the project (without a question), queued like its other messages from WinForms.
			MainHost.Instance.IdleQueueProcessor.AddAsync("CloseProject.", async () => await mainForm!.Context.Communication.OnMessageFromWinForms.InvokeAsync(
				new MessageFromWinFormsModel { Message = MessageFromWinFormsConstants.CloseProject, Payload = new CloseProjectPayloadModel { CanCancel = false } }));
		}
		finally
		{
			// Runs even when a cancel check throws midway.
			MainHost.Instance.IsNonblockingGui = before;
		}
	}
}
