/*
 * Carries the user's choices and replacement counts back from the search-and-replace modal.
 */
namespace NorvoFen.Main.Pages.UI.SearchAndReplace;

public sealed class SearchAndReplaceComponentResult
{
  public bool WantGoto { get; set; }
  public int PageId { get; set; }
  public int ArticleId { get; set; }
  public bool DidReplaceSomething { get; set; }
  public int TotalReplacedOccurrences { get; set; }
}
