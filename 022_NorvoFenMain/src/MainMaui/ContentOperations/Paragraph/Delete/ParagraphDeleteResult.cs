/*
 * Outcome of a paragraph delete, with the same four members, in the same order, as the article
 * result.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Delete;

internal enum ParagraphDeleteResult
{
    WasDeleted,
    WasCanceled,
    WantGoto,
    None
}
