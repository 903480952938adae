namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>
/// Cleans a page for a preview that is not edited: what the build leaves of the articles' placeholders.
/// </summary>
public static class PreviewManager
{
    /// <summary>Removes the articles' field placeholders ({{field:…}} of the item templates) that the build left unfilled.</summary>
    public static string RemoveInlineEditingPlaceholders(string html)
    {
        if (string.IsNullOrEmpty(html)) return html;
        return LayoutPreviewManager.PlaceholderRegex.Replace(html, m =>
            string.Equals(m.Groups[1].Value, @"field", StringComparison.OrdinalIgnoreCase) ? string.Empty : m.Value);
    }
}
