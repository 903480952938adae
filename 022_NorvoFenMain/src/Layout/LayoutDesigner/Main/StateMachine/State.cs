/*
 * States of the layout designer state machine: waiting, edits, automatic variant checks, and
 * OK/Cancel clicks.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine {

	internal enum State {
		Waiting,
		ModifiedSimpleOrFullEditorValue,
		EnsuringAutomaticVariantPresent,
		OKButtonClickInMainForm,
		CancelButtonClickInMainForm
	}

}
