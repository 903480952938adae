/*
 * Three outcomes for a paragraph column delete: WasDeleted, WasCanceled or None.
 */
namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Delete
{
	internal enum ParagraphColumnDeleteResult
	{
		WasDeleted, WasCanceled, None
	};
}
