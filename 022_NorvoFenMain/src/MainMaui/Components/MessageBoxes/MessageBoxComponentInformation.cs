/*
 * Describes what a message box shows: caption, text, button set, icon and height. It also holds
 * per-button labels with German defaults, which SetButtonText can overwrite in a chainable way.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.MainMaui.Components.MessageBoxes;

public sealed class MessageBoxComponentInformation
{
	public string Caption { get; set; }
	public string Text { get; set; }

	public MessageBoxButtons Buttons { get; set; }
	public MessageBoxIcon Icon { get; set; }
	public MessageBoxDefaultButton DefaultButton { get; set; }

	/// <summary>
	/// Zero or negative means automatic height; a positive value is taken as pixels.
	/// </summary>
	public int DialogHeight { get; set; }

	/// <summary>
	/// Abort and Cancel share the same default label.
	/// </summary>
	public Dictionary<DialogResult, string> ButtonTexts { get; } = new() {
		{ DialogResult.Abort, "Abbrechen" },
		{ DialogResult.Cancel, "Abbrechen" },
		{ DialogResult.Ignore, "Ignorieren" },
		{ DialogResult.No, "Nein" },
		{ DialogResult.OK, "OK" },
		{ DialogResult.Retry, "Wiederholen" },
		{ DialogResult.Yes, "Ja" }
	};
}

public static class MessageBoxComponentInformationExtensions
{
	/// <summary>
	/// Adds or replaces the label and returns the same instance, so calls can be chained.
	/// </summary>
	public static MessageBoxComponentInformation SetButtonText(this MessageBoxComponentInformation information, DialogResult button, string text) {
		information.ButtonTexts[button] = text;
		return information;
	}
}
