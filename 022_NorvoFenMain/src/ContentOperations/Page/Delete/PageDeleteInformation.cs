/*
 * Holds the options for a page delete, both on by default, and the outcome returned to callers.
 */
namespace NorvoFen.Main.ContentOperations.Page.Delete;

#nullable enable

internal sealed class PageDeleteInformation
{
    public bool WantConfirm { get; set; } = true;
    public bool WantRecycler { get; set; } = true;
}

internal sealed class PageDeleteResultInformation
{
    public required PageDeleteResult DeleteResult { get; init; }
    public required int PageID { get; init; }
    /// <summary>
    /// Set only for the WantGoto outcome, otherwise 0.
    /// </summary>
    public int ArticleID { get; init; } = 0;
}
