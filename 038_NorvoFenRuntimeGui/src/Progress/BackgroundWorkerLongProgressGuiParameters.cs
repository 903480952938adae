using System.ComponentModel;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.RuntimeGui.Progress;

/// <summary>
/// What a BackgroundWorkerLongProgressGui runs and how it shows it.
/// </summary>
public class BackgroundWorkerLongProgressGuiParameters
{
	/// <summary>
	/// The progress window shows only when the job runs longer than this.
	/// </summary>
	public static readonly TimeSpan DefaultShowDelay = TimeSpan.FromSeconds(1);

	/// <summary>
	/// The job, run on a background thread; the sender is the BackgroundWorkerLongProgress.
	/// </summary>
	public Func<object, DoWorkEventArgs, Task> Worker { get; set; }

	/// <summary>
	/// Raised on the calling thread after the job ended, before the constructor returns.
	/// </summary>
	public RunWorkerCompletedEventHandler RunWorkerCompleted { get; set; }

	/// <summary>
	/// Raised on the calling thread for each ReportProgress of the job.
	/// </summary>
	public ProgressChangedEventHandler ProgressChanged { get; set; }

	/// <summary>
	/// Called on the calling thread when the user cancels.
	/// </summary>
	public Action CancelButtonClicked { get; set; }

	public Control OwnerForm { get; set; }
	public string Text { get; set; }
	public bool TextVisible { get; set; } = true;
	public BackgroundWorkerLongProgressCancellationMode CancellationMode { get; set; }
	public TimeSpan ShowIfWorksLongerThan { get; set; } = DefaultShowDelay;

	/// <summary>
	/// False runs the job at once on the calling thread, without a progress window.
	/// </summary>
	public bool CallAsynchronWithGui { get; set; } = true;

	public bool UseWaitCursor { get; set; }
	public WaitCursorOption WaitCursorOption { get; set; }
}
