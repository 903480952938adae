using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.RuntimeGui.Progress;

/// <summary>
/// The progress window of a BackgroundWorkerLongProgressGui: the job's text, its progress (moving
/// until the job reports a percentage) and, when the job may be cancelled, a cancel button. It
/// closes when the job ended; closing it before asks for the cancel instead.
/// </summary>
internal sealed class BackgroundWorkerLongProgressForm : XtraForm
{
	private readonly BackgroundWorkerLongProgressGuiParameters _parameters;
	private readonly LabelControl _textLabel;
	private readonly ProgressBarControl _progressBar;
	private readonly MarqueeProgressBarControl _marqueeBar;
	private readonly SimpleButton _cancelButton;
	private bool _finished;

	public BackgroundWorkerLongProgressForm(BackgroundWorkerLongProgressGuiParameters parameters)
	{
		_parameters = parameters;

		Name = nameof(BackgroundWorkerLongProgressForm);
		Text = parameters.Text ?? "Bitte warten…";
		FormBorderStyle = FormBorderStyle.FixedDialog;
		StartPosition = parameters.OwnerForm == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
		ShowInTaskbar = false;
		MinimizeBox = false;
		MaximizeBox = false;
		ClientSize = new Size(400, 110);

		_textLabel = new LabelControl
		{
			Name = "textLabel",
			Text = Text,
			Visible = parameters.TextVisible,
			Location = new Point(12, 12),
			Size = new Size(376, 20)
		};
		_progressBar = new ProgressBarControl
		{
			Name = "progressBar",
			Location = new Point(12, 40),
			Size = new Size(376, 20),
			Visible = false
		};
		_marqueeBar = new MarqueeProgressBarControl
		{
			Name = "marqueeBar",
			Location = new Point(12, 40),
			Size = new Size(376, 20)
		};
		_cancelButton = new SimpleButton
		{
			Name = "cancelButton",
			Text = "Abbrechen",
			Location = new Point(288, 72),
			Size = new Size(100, 26),
			Visible = parameters.CancellationMode != BackgroundWorkerLongProgressCancellationMode.None
		};
		_cancelButton.Click += (_, _) => requestCancel();

		Controls.AddRange(new Control[] { _textLabel, _progressBar, _marqueeBar, _cancelButton });
	}

	/// <summary>
	/// Raised on the UI thread when the user cancels (after confirming, where asked to).
	/// </summary>
	public event Action CancelRequested;

	public bool IsCancelRequested { get; private set; }

	public void ReportProgress(int percentage)
	{
		_marqueeBar.Visible = false;
		_progressBar.Visible = true;
		_progressBar.Position = percentage;
	}

	public void SetProgressText(string text) => onUiThread(() => _textLabel.Text = text);

	public void SetCancelButtonEnabled(bool enabled) => onUiThread(() => _cancelButton.Enabled = enabled);

	public void SetHidden(bool hidden) => onUiThread(() =>
	{
		if (IsHandleCreated)
		{
			Opacity = hidden ? 0 : 1;
			ShowInTaskbar = false;
		}
	});

	/// <summary>
	/// The job ended: the window closes.
	/// </summary>
	public void CloseFinished()
	{
		_finished = true;
		if (Visible)
		{
			Close();
		}
	}

	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		if (!_finished)
		{
			e.Cancel = true;
			requestCancel();
		}

		base.OnFormClosing(e);
	}

	private void requestCancel()
	{
		if (IsCancelRequested || _parameters.CancellationMode == BackgroundWorkerLongProgressCancellationMode.None)
		{
			return;
		}

		if (_parameters.CancellationMode == BackgroundWorkerLongProgressCancellationMode.AskBeforeCancelling &&
			MessageBox.Show(this, "Möchten Sie den Vorgang abbrechen?", Text, MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}

		IsCancelRequested = true;
		_cancelButton.Enabled = false;
		_textLabel.Text = "Wird abgebrochen…";
		CancelRequested?.Invoke();
	}

	private void onUiThread(Action action)
	{
		if (InvokeRequired)
		{
			BeginInvoke(action);
		}
		else
		{
			action();
		}
	}
}
