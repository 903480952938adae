/*
 * Implemented by main window tab content so it is told after its tab becomes active.
 */
namespace NorvoFen.Main.Main.RightAreaSection.General {

	public interface IElementInMainWindowTab {

		void NotifyAfterTabSwitchedToMe();

	}

}
