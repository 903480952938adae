/*
 * Describes one message box request and its outcome. ButtonTexts starts with German labels for
 * every DialogResult and can be changed through SetButtonText, which returns the same instance for
 * chaining. The helper reads labels from it and falls back to the enum name when a label is blank.
 * MessageBoxComponentResult defaults to Cancel, so a dialog that closes without data reads as
 * Cancel.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.UI.MessageBoxes;

public sealed class MessageBoxComponentInformation
{
	public MessageBoxComponentInformation()
	{
		// Abort and Cancel share the same label.
		ButtonTexts = new Dictionary<DialogResult, string>
		{
			{ DialogResult.Abort, "Abbrechen" },
			{ DialogResult.Cancel, "Abbrechen" },
			{ DialogResult.Ignore, "Ignorieren" },
			{ DialogResult.No, "Nein" },
			{ DialogResult.OK, "OK" },
			{ DialogResult.Retry, "Wiederholen" },
			{ DialogResult.TryAgain, "Erneut versuchen" },
			{ DialogResult.Continue, "Fortsetzen" },
			{ DialogResult.Yes, "Ja" },
		};
	}

	public IWin32Window? Owner { get; set; }
	public string? Caption { get; set; }
	public string? Text { get; set; }
	public MessageBoxButtons Buttons { get; set; }
	public MessageBoxIcon Icon { get; set; }
	public MessageBoxDefaultButton DefaultButton { get; set; }
	public MessageBoxPresentation Presentation { get; set; }
	public MessageBoxTextAlignment TextAlignment { get; set; }
	public DropDownAction[]? DropDownActions { get; set; }
	/// <summary>
	/// Any positive countdown keeps the message on the classic modal, as do a non-null
	/// HyperlinkClick, a DialogHeight above zero, start alignment or named drop-down actions.
	/// </summary>
	public TimeSpan CloseCountDown { get; set; } = TimeSpan.Zero;
	public bool VisualCloseCountDown { get; set; } = true;
	public AllowHtml AllowHtmlText { get; set; }
	public Action<string>? HyperlinkClick { get; set; }
	public string? SweetAlertTarget { get; set; }
	public int DialogHeight { get; set; }

	public Dictionary<DialogResult, string> ButtonTexts { get; }

	public enum AllowHtml
	{
		Auto,
		Allow,
		Forbid
	}

	public sealed class DropDownAction
	{
		public string? Name { get; set; }
		public object? Tag { get; set; }
		public Action<DropDownAction>? Click { get; set; }
		public bool Enabled { get; set; } = true;
		public bool BeginGroup { get; set; }
	}
}

public static class MessageBoxComponentInformationExtensions
{
	public static MessageBoxComponentInformation SetButtonText(
		this MessageBoxComponentInformation information,
		DialogResult button,
		string text)
	{
		information.ButtonTexts[button] = text;

		return information;
	}
}

public sealed class MessageBoxComponentResult
{
	public DialogResult Result { get; set; } = DialogResult.Cancel;
}
