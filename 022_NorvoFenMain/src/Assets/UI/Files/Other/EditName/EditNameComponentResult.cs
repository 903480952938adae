/*
 * Carries the confirmed folder name from the dialog back to its caller.
 */
namespace NorvoFen.Main.Assets.UI.Files.Other.EditName;
public sealed class EditNameComponentResult
{
	public string? Name { get; set; }
}
