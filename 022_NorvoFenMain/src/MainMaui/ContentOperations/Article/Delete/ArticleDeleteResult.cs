/*
 * Outcome of an article delete: deleted, canceled, WantGoto, or None.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Delete;

internal enum ArticleDeleteResult
{
    WasDeleted,
    WasCanceled,
    WantGoto,
    None
}
