/*
 * Outcome of a page deletion. PageID and ArticleID are set only for the WantGoto result.
 */
namespace NorvoFen.Main.Main.ContentOperations.Page.Delete;

internal sealed class PageDeleteResultInformation
{
	public PageDeleteResult DeleteResult { get; set; }

	public int PageID { get; set; }

	public int ArticleID { get; set; }
} // PageDeleteResultInformation
