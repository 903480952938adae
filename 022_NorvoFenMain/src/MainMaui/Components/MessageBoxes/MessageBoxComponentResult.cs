/*
 * Holds the button that ended a message box, and defaults to Cancel when nothing sets it.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.MainMaui.Components.MessageBoxes;

public sealed class MessageBoxComponentResult
{
	public DialogResult Result { get; set; } = DialogResult.Cancel;
}
