using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// The last page of a wizard whose work failed: a cross and the error's message; the details
/// (type and stack of the error and its inner errors) can be opened below it.
/// </summary>
public class ErrorOccurredInsideWizardUserControl : XtraUserControl
{
	private readonly LabelControl _messageLabel;
	private readonly MemoEdit _detailsMemo;

	public ErrorOccurredInsideWizardUserControl()
	{
		_messageLabel = new LabelControl
		{
			Name = "messageLabel",
			Dock = DockStyle.Top,
			AutoSizeMode = LabelAutoSizeMode.Vertical
		};
		_messageLabel.Appearance.Font = new Font(Font.FontFamily, Font.Size * 1.5f);
		_messageLabel.Appearance.Options.UseFont = true;
		_detailsMemo = new MemoEdit { Name = "detailsMemo", Dock = DockStyle.Fill, Visible = false };
		_detailsMemo.Properties.ReadOnly = true;
		Controls.Add(_detailsMemo);
		Controls.Add(_messageLabel);
	}

	/// <summary>The error shown, null before <see cref="SetError"/>.</summary>
	public Exception? Error { get; private set; }

	/// <summary>Shows the error: its message, and its full text as details.</summary>
	public void SetError(Exception? error)
	{
		Error = error;
		_messageLabel.Text = "\u2716 " + (error?.Message ?? string.Empty);
		_detailsMemo.Text = error?.ToString() ?? string.Empty;
		_detailsMemo.Visible = error != null;
	}
}
