/*
 * Selects between a simplified tree root and one with multiple project folders.
 */
namespace NorvoFen.Main.Main.LeftPageSection {

	public enum TreeRootMode {
		Simplified,
		SimplifiedMultipleProjectFolders
	}

}
