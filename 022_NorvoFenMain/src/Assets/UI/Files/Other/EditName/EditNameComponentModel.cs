/*
 * Form model holding the folder name that the dialog's input binds to.
 */
namespace NorvoFen.Main.Assets.UI.Files.Other.EditName;
public sealed class EditNameComponentModel
{
	public string? Name { get; set; } = null;
}
