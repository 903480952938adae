namespace NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;

/// <summary>The HTML of one article (or container) rendered on its own, and what it needs in the page's head (none: empty).</summary>
public sealed class SingleArticleRenderResult
{
    public string? Text { get; set; }

    public string? HeadElements { get; set; }
}
