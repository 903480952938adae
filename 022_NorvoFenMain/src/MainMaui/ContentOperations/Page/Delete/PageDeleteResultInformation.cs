namespace NorvoFen.Main.MainMaui.ContentOperations.Page.Delete;

/// <summary>
/// Result of delete operation.
/// </summary>
internal sealed class PageDeleteResultInformation
{
    /// <summary>
    /// What happened with the page?
    /// </summary>
    public required PageDeleteResult DeleteResult { get; init; }
    /// <summary>
    /// This is the page ID that matters for the result. It is zero for deletions and cancels, and
    /// set only for the goto result.
    /// </summary>
    public required int PageID { get; init; }
    /// <summary>
    /// The ID of the article in question.
    /// </summary>
    public int ArticleID { get; init; }
}
