/*
 * Chooses whether asset selection accepts one item or several items.
 */
namespace NorvoFen.Main.Assets.Images.Other {

	public enum AssetSelectionMode {
		SingleSelect,
		MultiSelect
	}

}
