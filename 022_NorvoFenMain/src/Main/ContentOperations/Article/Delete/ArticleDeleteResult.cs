/*
 * Four outcomes for an article delete: WasDeleted, WasCanceled, WantGoto or None.
 */
namespace NorvoFen.Main.Main.ContentOperations.Article.Delete;

internal enum ArticleDeleteResult
{
    WasDeleted, WasCanceled,
    WantGoto,
    None
}
