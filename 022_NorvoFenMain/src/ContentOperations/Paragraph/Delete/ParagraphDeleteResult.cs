/*
 * Possible outcomes of deleting a paragraph.
 */
namespace NorvoFen.Main.ContentOperations.Paragraph.Delete;

internal enum ParagraphDeleteResult
{
	WasDeleted,
	WasCanceled,
	WantGoto,
	None,
}
