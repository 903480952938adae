/*
 * Read-only view of one insert-new-page MRU entry for a project folder.
 */
namespace NorvoFen.Main.Pages.UI.InsertNewPage.Mru;

public sealed class InsertNewPageMruEntryModel
{
	public int PageId { get; init; }
	public int OrderPosition { get; init; }
	public DateTime? LastUsed { get; init; }
}
