/*
 * Outcome of a page delete; it has no None member, so default(PageDeleteResult) is WasDeleted.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Page.Delete;

internal enum PageDeleteResult
{
    WasDeleted,
    WasCanceled,
    WantGoto
}
