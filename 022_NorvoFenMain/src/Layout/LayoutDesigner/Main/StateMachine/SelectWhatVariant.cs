/*
 * Chooses between selecting the first variant or a variant's working copy.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine {

	internal enum SelectWhatVariant {
		First,
		WorkingCopyOfVariant
	}

}
