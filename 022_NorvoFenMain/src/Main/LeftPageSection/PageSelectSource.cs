/*
 * Records whether a page selection came from a navigation handler or a dialog.
 */
namespace NorvoFen.Main.Main.LeftPageSection {

	public enum PageSelectSource {
		OnNavigatingHandler,
		Dialog
	}

}
