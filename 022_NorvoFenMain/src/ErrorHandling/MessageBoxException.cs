/*
 * Exception that carries message-box buttons and an icon along with its message, so the code that
 * displays it can style the box; buttons default to OK.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.ErrorHandling;

[Serializable]
public sealed class MessageBoxException : Exception
{
	public MessageBoxException(string message, MessageBoxButtons buttons, MessageBoxIcon icon) : base(message)
	{
		this.Buttons = buttons;
		this.Icon = icon;
	}

	public MessageBoxException(string message, MessageBoxIcon icon) : base(message)
	{
		this.Buttons = MessageBoxButtons.OK;
		this.Icon = icon;
	}

	public MessageBoxButtons Buttons { get; }
	public MessageBoxIcon Icon { get; }
}
