/*
 * Bit flags for the image selection tabs. All equals 1+2+4+8, which is 15.
 */
namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

[Flags]
public enum GenericImageSelectionTab
{
	None = 0,
	Computer = 1,
	Online = 2,
	Imported = 4,
	Unsplash = 8,
	All = 15,
}
