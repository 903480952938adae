using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// The last page of a wizard that succeeded: a tick and the success message.
/// </summary>
public class WizardSuccessUserControlSimple : XtraUserControl
{
	private readonly LabelControl _messageLabel;

	public WizardSuccessUserControlSimple()
	{
		_messageLabel = new LabelControl
		{
			Name = "messageLabel",
			Dock = DockStyle.Fill,
			AutoSizeMode = LabelAutoSizeMode.None,
			AllowHtmlString = true
		};
		_messageLabel.Appearance.Font = new Font(Font.FontFamily, Font.Size * 1.5f);
		_messageLabel.Appearance.Options.UseFont = true;
		Controls.Add(_messageLabel);
	}

	public string Message
	{
		get => _messageLabel.Text;
		set => _messageLabel.Text = "\u2714 " + value;
	}

	/// <summary>
	/// Shows the message on the wizard page, filling it; a page that already shows one gets the
	/// new message.
	/// </summary>
	public static WizardSuccessUserControlSimple PutInto(Control page, string message)
	{
		var control = page.Controls.OfType<WizardSuccessUserControlSimple>().FirstOrDefault();
		if (control == null)
		{
			control = new WizardSuccessUserControlSimple { Dock = DockStyle.Fill };
			page.Controls.Add(control);
			control.BringToFront();
		}

		control.Message = message;
		return control;
	}
}
