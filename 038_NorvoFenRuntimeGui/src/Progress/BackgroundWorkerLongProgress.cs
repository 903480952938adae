using System.ComponentModel;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeGui.Progress;

/// <summary>
/// The background worker of a BackgroundWorkerLongProgressGui, handed to the job as sender: the
/// job reports its progress and text through it and asks it whether the user cancelled.
/// </summary>
public class BackgroundWorkerLongProgress : BackgroundWorker
{
	private readonly BackgroundWorkerLongProgressForm _form;

	internal BackgroundWorkerLongProgress(BackgroundWorkerLongProgressForm form, bool supportsCancellation)
	{
		_form = form;
		WorkerReportsProgress = true;
		WorkerSupportsCancellation = supportsCancellation;
	}

	public void SetProgressText(string text) => _form?.SetProgressText(text);

	/// <summary>
	/// Throws OperationCanceledException once the user cancelled.
	/// </summary>
	public void CheckThrowCancel()
	{
		if (CancellationPending)
		{
			throw new OperationCanceledException();
		}
	}

	public Cancelable GetCancelable() =>
		new(_ => CancellationPending ? CancelMode.Cancel : CancelMode.Continue);

	/// <summary>
	/// Hides the progress window, e.g. while the job asks the user something.
	/// </summary>
	public void ForceHideOwningForm() => _form?.SetHidden(true);

	public void ForceShowOwningForm() => _form?.SetHidden(false);

	/// <summary>The progress window of the job; null when it runs without one.</summary>
	public System.Windows.Forms.Form? OwningForm => _form;

	/// <summary>Lets the user cancel again (after <see cref="DisableCancelButton"/>).</summary>
	public void EnableCancelButton() => _form?.SetCancelButtonEnabled(true);

	/// <summary>Greys out the cancel button, e.g. during a step that must not be interrupted.</summary>
	public void DisableCancelButton() => _form?.SetCancelButtonEnabled(false);
}
