/*
 * Four outcomes for a page delete: WasDeleted, WasCanceled, WantGoto or None.
 */
namespace NorvoFen.Main.Main.ContentOperations.Page.Delete;

internal enum PageDeleteResult
{
    WasDeleted, WasCanceled,
    WantGoto,
    None
}
