namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

/// <summary>A <see cref="ProgressInfo"/> with the names and states of its page and article, as the programs show it.</summary>
public sealed class ProgressInfoCalculated
{
    public int PageID { get; set; }

    public int ArticleID { get; set; }

    /// <summary>The page's name (and the article's, when the link stands in one).</summary>
    public string? Name { get; set; }

    public string? Description { get; set; }

    public string? FullDescription { get; set; }

    /// <summary>The full description, or the plain one when the page is gone.</summary>
    public string? FullDescriptionIntelligent { get; set; }

    /// <summary>The address when the link is external, else null.</summary>
    public string? ExternalUrl { get; set; }

    public string? Url { get; set; }

    /// <summary>The page (and article) is shown on the website.</summary>
    public bool IsActive { get; set; }

    /// <summary>The article stands in an area that the page template doesn't show.</summary>
    public bool IsInvisibleArea { get; set; }

    public DateTime LastScanDate { get; set; }

    public ProgressInfo? Source { get; set; }
}
