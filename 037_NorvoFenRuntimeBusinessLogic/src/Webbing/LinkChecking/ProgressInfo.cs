namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

/// <summary>One broken link: where it stands (page, article, field), its address and why it fails. Persisted as JSON.</summary>
public sealed class ProgressInfo
{
    public int PageID { get; set; }

    /// <summary>0 when the link stands in the page itself (not in an article).</summary>
    public int ArticleID { get; set; }

    public string? FieldName { get; set; }

    /// <summary>The address as it stands in the HTML.</summary>
    public string? Url { get; set; }

    public bool IsExternal { get; set; }

    /// <summary>The HTTP status of an external link (0: no answer).</summary>
    public int StatusCode { get; set; }

    /// <summary>Why the link fails, for the user.</summary>
    public string? Description { get; set; }

    /// <summary>The description with the number of places where the same address is broken.</summary>
    public string? CumulatedDescription { get; set; }

    public DateTime LastScanDate { get; set; }

    public DateTime FirstFoundDate { get; set; }
}
