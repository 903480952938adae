/*
 * Possible outcomes of deleting a page, which has no None value.
 */
namespace NorvoFen.Main.ContentOperations.Page.Delete;

internal enum PageDeleteResult
{
	WasDeleted,
	WasCanceled,
	WantGoto,
}
