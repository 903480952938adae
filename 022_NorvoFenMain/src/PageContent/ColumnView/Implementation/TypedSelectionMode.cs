/*
 * Typed selection modes: Normal, UnwindAll and RemoveExplicitChildren; Normal has value zero, so
 * it is the default.
 */
namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
	public enum TypedSelectionMode
	{
		Normal,
		UnwindAll,
		RemoveExplicitChildren
	}
}
