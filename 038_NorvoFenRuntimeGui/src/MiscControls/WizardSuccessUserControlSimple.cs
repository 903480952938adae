using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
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
		_messageLabel.MouseClick += messageLabel_MouseClick;
		Controls.Add(_messageLabel);
	}

	/// <summary>A link (<c>&lt;a href=…&gt;</c>) in the message was clicked.</summary>
	public event EventHandler<HyperlinkClickEventArgs>? LinkClicked;

	/// <summary>Replaces the message (which may hold HTML with links) after the page was filled.</summary>
	public void ChangeText(string message) => Message = message;

	private void messageLabel_MouseClick(object? sender, MouseEventArgs e)
	{
		var link = Regex.Match(_messageLabel.Text ?? string.Empty, "<a\\s+href\\s*=\\s*\"?([^\"\\s>]*)\"?[^>]*>(.*?)</a>", RegexOptions.IgnoreCase);
		if (link.Success)
		{
			LinkClicked?.Invoke(this, new HyperlinkClickEventArgs { Link = link.Groups[1].Value, Text = link.Groups[2].Value, MouseArgs = e });
		}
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
