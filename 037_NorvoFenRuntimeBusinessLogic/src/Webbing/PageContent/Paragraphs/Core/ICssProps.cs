namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

/// <summary>The CSS class and inline CSS that the user gives a page or an element of its content.</summary>
public interface ICssProps
{
    string? CssClass { get; set; }

    string? InlineCss { get; set; }
}
