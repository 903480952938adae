/*
 * Mutable holder for the outcome of entering a URL: the link, target, nofollow and new-window
 * flags, extra attributes, display name, and whether it closed without a URL.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

public sealed class UrlEnterResult
{
    public string? Url { get; set; }
    public string? Target { get; set; }
    public bool NoFollow { get; set; }
    public bool NewWindow { get; set; }
    public string? AdditionalHtmlAttributes { get; set; }
    public bool ClosedWithNoUrl { get; set; }
    public string? VisualName { get; set; }
}
