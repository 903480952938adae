/*
 * Outcome of a paragraph column delete: deleted, canceled or None, with no WantGoto.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Delete;

internal enum ParagraphColumnDeleteResult
{
    WasDeleted,
    WasCanceled,
    None
}
