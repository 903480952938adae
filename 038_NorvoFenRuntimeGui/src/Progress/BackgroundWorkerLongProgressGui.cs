using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.RuntimeGui.Progress;

/// <summary>
/// Runs a job on a background worker and waits for it: constructing it runs the job to its end,
/// showing a progress window (after ShowIfWorksLongerThan) with the job's progress and, where the
/// cancellation mode allows, a cancel button. RunWorkerCompleted is raised on the calling thread
/// before the constructor returns, so an error it throws reaches the caller. Disposing it closes
/// the window.
/// </summary>
public sealed class BackgroundWorkerLongProgressGui : IDisposable
{
	private readonly BackgroundWorkerLongProgressForm _form;
	private RunWorkerCompletedEventArgs _completed;

	public BackgroundWorkerLongProgressGui(BackgroundWorkerLongProgressGuiParameters parameters)
	{
		if (parameters == null) throw new ArgumentNullException(nameof(parameters));

		if (!parameters.CallAsynchronWithGui)
		{
			runOnCallingThread(parameters);
			return;
		}

		if (SynchronizationContext.Current is not WindowsFormsSynchronizationContext)
		{
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		_form = new BackgroundWorkerLongProgressForm(parameters);
		var worker = new BackgroundWorkerLongProgress(_form,
			parameters.CancellationMode != BackgroundWorkerLongProgressCancellationMode.None);

		worker.DoWork += (sender, e) => parameters.Worker?.Invoke(sender, e)?.GetAwaiter().GetResult();
		worker.ProgressChanged += (sender, e) =>
		{
			_form.ReportProgress(e.ProgressPercentage);
			parameters.ProgressChanged?.Invoke(sender, e);
		};
		worker.RunWorkerCompleted += (_, e) =>
		{
			_completed = e;
			_form.CloseFinished();
		};
		_form.CancelRequested += () =>
		{
			worker.CancelAsync();
			parameters.CancelButtonClicked?.Invoke();
		};

		using (parameters.UseWaitCursor ? new WaitCursor(parameters.OwnerForm, parameters.WaitCursorOption) : null)
		{
			worker.RunWorkerAsync();

			var watch = Stopwatch.StartNew();
			while (_completed == null && watch.Elapsed < parameters.ShowIfWorksLongerThan)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}

			if (_completed == null)
			{
				_form.ShowDialog(parameters.OwnerForm?.FindForm());
			}

			// The window ends its modal loop only when the job ended; this catches a window that
			// could not be shown (e.g. an owner being closed).
			while (_completed == null)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		parameters.RunWorkerCompleted?.Invoke(worker, _completed);
	}

	/// <summary>
	/// True when the user cancelled the job.
	/// </summary>
	public bool IsCancelled => _form?.IsCancelRequested == true || _completed?.Cancelled == true;

	private void runOnCallingThread(BackgroundWorkerLongProgressGuiParameters parameters)
	{
		var worker = new BackgroundWorkerLongProgress(null, false);
		var doWork = new DoWorkEventArgs(null);
		Exception error = null;
		try
		{
			parameters.Worker?.Invoke(worker, doWork)?.GetAwaiter().GetResult();
		}
		catch (Exception ex)
		{
			error = ex;
		}

		_completed = new RunWorkerCompletedEventArgs(doWork.Result, error, doWork.Cancel);
		parameters.RunWorkerCompleted?.Invoke(worker, _completed);
	}

	public void Dispose() => _form?.Dispose();
}
