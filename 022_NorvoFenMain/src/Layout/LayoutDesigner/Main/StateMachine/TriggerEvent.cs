/*
 * Yes/No switch telling whether an action should raise its event.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine {

	internal enum TriggerEvent {
		Yes,
		No
	}

}
