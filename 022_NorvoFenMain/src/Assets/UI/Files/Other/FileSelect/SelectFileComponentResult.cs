/*
 * Value returned through the modal: the chosen file OIDs and the OK flag.
 */
namespace NorvoFen.Main.Assets.UI.Files.Other.FileSelect;

public sealed class SelectFileComponentResult
{
	public string[]? FileOids { get; set; }
	public bool WasClosedWithOK { get; set; } = false;
}
