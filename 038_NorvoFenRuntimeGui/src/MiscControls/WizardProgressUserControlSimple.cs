using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// The progress page of a wizard: a heading (Text), a status line and a moving progress bar that
/// shows once the work started.
/// </summary>
public class WizardProgressUserControlSimple : XtraUserControl
{
	private readonly LabelControl _headingLabel;
	private readonly LabelControl _statusLabel;
	private readonly MarqueeProgressBarControl _progressBar;

	public WizardProgressUserControlSimple()
	{
		_headingLabel = new LabelControl { Name = "headingLabel", Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.Vertical };
		_headingLabel.Appearance.Font = new Font(Font.FontFamily, Font.Size * 1.5f);
		_headingLabel.Appearance.Options.UseFont = true;
		_statusLabel = new LabelControl { Name = "statusLabel", Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.Vertical, Padding = new Padding(0, 12, 0, 12) };
		_progressBar = new MarqueeProgressBarControl { Name = "progressBar", Dock = DockStyle.Top, Height = 18, Visible = false };
		Controls.AddRange(new Control[] { _progressBar, _statusLabel, _headingLabel });
	}

	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public override string Text
	{
		get => _headingLabel.Text;
		set => _headingLabel.Text = value;
	}

	[DefaultValue("")]
	public string StatusText
	{
		get => _statusLabel.Text;
		set => _statusLabel.Text = value;
	}

	public void ShowProgressBar() => _progressBar.Visible = true;

	public void HideProgressBar() => _progressBar.Visible = false;
}
