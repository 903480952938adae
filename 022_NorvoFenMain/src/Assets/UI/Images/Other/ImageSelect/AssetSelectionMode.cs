/*
 * Lists whether the image picker allows one or several selected images.
 */
namespace NorvoFen.Main.Assets.UI.Images.Other.ImageSelect;

public enum AssetSelectionMode
{
	SingleSelect,
	MultiSelect
}
