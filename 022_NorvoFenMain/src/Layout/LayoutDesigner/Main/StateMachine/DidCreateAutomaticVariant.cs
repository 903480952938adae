/*
 * Yes/No result telling whether an automatic layout variant was created.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine {

	internal enum DidCreateAutomaticVariant {
		Yes,
		No
	}

}
