/*
 * Kind of tree node selected: none, project folder, page, external link, or deleted.
 */
namespace NorvoFen.Main.Main.LeftPageSection {

	public enum TreeSelectionMode {
		None,
		ProjectFolder,
		Page,
		ExternalLink,
		Deleted
	}

}
