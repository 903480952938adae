using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Represents CSS metadata for an article.
/// </summary>
/// <param name="CssClass">CSS class name.</param>
/// <param name="InlineCss">Inline CSS.</param>
public sealed record ArticleCssInfo(
    [property: JsonPropertyName("css_class")] string CssClass,
    [property: JsonPropertyName("inline_css")] string InlineCss);
