namespace NorvoFen.Main.UI.MessageBoxes;

/// <summary>
/// How the text of a message box is aligned. Text aligned to the start of the line needs the classic
/// dialog; the SweetAlert popup centres it.
/// </summary>
public enum MessageBoxTextAlignment
{
	Center,
	Start
}
