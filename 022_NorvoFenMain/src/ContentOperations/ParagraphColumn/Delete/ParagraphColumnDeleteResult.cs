/*
 * Possible outcomes of deleting a paragraph column.
 */
namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Delete;

internal enum ParagraphColumnDeleteResult
{
	WasDeleted,
	WasCanceled,
	None,
}
