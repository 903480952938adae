/*
 * Lists whether an asset picker allows one or several selected items.
 */
namespace NorvoFen.Main.Assets.UI;

public enum AssetSelectionMode
{
	SingleSelect,
	MultiSelect
}
