/*
 * Tells whether a menu change was made programmatically or by a user click.
 */
namespace NorvoFen.Main.Shell.UI.Navigation {

	public enum MenuChangeMode {
		Programmatically,
		UserClick
	}

}
