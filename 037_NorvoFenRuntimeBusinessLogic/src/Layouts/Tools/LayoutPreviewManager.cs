using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>
/// Cleans a page for a preview that is not edited: what the build leaves of the layout's placeholders.
/// </summary>
public static class LayoutPreviewManager
{
    /// <summary>A placeholder as templates write it: {{name}} or {{name:argument}} (see CORE.md, "Placeholders the rendering fills").</summary>
    internal static readonly Regex PlaceholderRegex = new(@"\{\{\s*([a-zA-Z0-9_.\-]+)(?::([^}]*))?\s*\}\}", RegexOptions.Compiled);

    private static readonly Regex InlineEditingResourceRegex = new(
        @"<script\b[^>]*\bsrc\s*=\s*[""']/inline-editing/[^""']*[""'][^>]*>\s*</script>\s*|<link\b[^>]*\bhref\s*=\s*[""']/inline-editing/[^""']*[""'][^>]*>\s*",
        RegexOptions.IgnoreCase | RegexOptions.Compiled);

    /// <summary>
    /// Removes the placeholders of the layout's page template that the build left unfilled (all but the
    /// articles' {{field:…}}, see <see cref="PreviewManager"/>). Unless <paramref name="keepEditingResources"/>,
    /// the scripts and style sheets of the inline editing ("/inline-editing/…") go as well.
    /// </summary>
    public static string RemoveLayoutEditingPlaceholders(bool keepEditingResources, string html)
    {
        if (string.IsNullOrEmpty(html)) return html;
        html = PlaceholderRegex.Replace(html, m =>
            string.Equals(m.Groups[1].Value, @"field", StringComparison.OrdinalIgnoreCase) ? m.Value : string.Empty);
        return keepEditingResources ? html : InlineEditingResourceRegex.Replace(html, string.Empty);
    }
}
