/*
 * Carries the name confirmed in EditNameComponent back to the caller.
 */
namespace NorvoFen.Main.Assets.UI.Images.Other.EditName;

public sealed class EditNameComponentResult {
	public string? Name { get; set; }
}
