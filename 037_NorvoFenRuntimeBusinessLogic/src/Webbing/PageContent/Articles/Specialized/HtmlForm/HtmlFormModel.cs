namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

/// <summary>The settings of a form article: where the entries are sent and where the visitor goes afterwards.</summary>
public class HtmlFormModel
{
    public string? EmailAddress { get; set; }

    public string? EmailSubject { get; set; }

    /// <summary>The address the form posts to; empty for the website's own form handler.</summary>
    public string? ActionUrl { get; set; }

    public string? SuccessPageUrl { get; set; }

    public string? SuccessPageUrlTarget { get; set; }

    public string? ErrorPageUrl { get; set; }

    public string? ErrorPageUrlTarget { get; set; }

    /// <summary>The number of fields, as stored with them.</summary>
    public int ElementCount { get; set; }
}
