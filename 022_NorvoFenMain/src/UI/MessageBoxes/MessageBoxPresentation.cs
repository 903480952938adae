namespace NorvoFen.Main.UI.MessageBoxes;

/// <summary>
/// How a message box is shown: as a SweetAlert popup or as the classic modal dialog.
/// </summary>
public enum MessageBoxPresentation
{
	/// <summary>
	/// A SweetAlert popup when the content is short and fits it, else the classic dialog.
	/// </summary>
	Automatic,

	/// <summary>
	/// A SweetAlert popup whenever its buttons allow it, also for longer content.
	/// </summary>
	SweetAlert,

	/// <summary>
	/// Always the classic modal dialog.
	/// </summary>
	Classic
}
