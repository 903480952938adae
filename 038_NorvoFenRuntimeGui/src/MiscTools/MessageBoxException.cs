using System.Windows.Forms;

namespace NorvoFen.RuntimeGui.MiscTools;

/// <summary>
/// An error meant for the user: the program's exception handler shows its message in a message
/// box with these buttons and icon instead of reporting a fault.
/// </summary>
[Serializable]
public sealed class MessageBoxException : Exception
{
	public MessageBoxException(string message) : this(message, MessageBoxButtons.OK, MessageBoxIcon.Warning)
	{
	}

	public MessageBoxException(string message, MessageBoxIcon icon) : this(message, MessageBoxButtons.OK, icon)
	{
	}

	public MessageBoxException(string message, MessageBoxButtons buttons, MessageBoxIcon icon) : base(message)
	{
		Buttons = buttons;
		Icon = icon;
	}

	public MessageBoxButtons Buttons { get; }
	public MessageBoxIcon Icon { get; }
}
