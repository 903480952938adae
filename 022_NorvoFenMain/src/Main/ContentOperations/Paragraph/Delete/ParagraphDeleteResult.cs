/*
 * Four outcomes for a paragraph delete: WasDeleted, WasCanceled, WantGoto or None.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Delete;

internal enum ParagraphDeleteResult
{
    WasDeleted, WasCanceled,
    WantGoto,
    None
}
