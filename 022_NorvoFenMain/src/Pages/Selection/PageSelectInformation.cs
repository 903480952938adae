/*
 * Holds a selected page's ID and anchor name, plus where the selection came from.
 */
namespace NorvoFen.Main.Pages.Selection;

public class PageSelectInformation
{
	public int PageID { get; set; }

	public string AnchorName { get; set; }

	public PageSelectSource Source { get; set; }
}
