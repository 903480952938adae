using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>The article styles (widgets) the editor offers, over the project's style manager.</summary>
public sealed partial class WidgetSelectionCacheManager
{
    /// <summary>All styles of the project's scopes (a deprecated one only with <paramref name="includeDeprecated"/>).</summary>
    public List<WebArticleStyle> GetAllStyles(bool includeDeprecated = false) =>
        WebProject.StyleManager.GetAllArticleStyles().Where(s => includeDeprecated || !s.IsDeprecated).ToList();

    public WebArticleStyle? GetStyleByName(string? name, CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();
        return WebProject.StyleManager.GetArticleStyleByName(name);
    }

    /// <summary>The names of the styles that may be put into the area of the page; with <paramref name="onlySelectable"/> no deprecated ones.</summary>
    public string[] GetArticleStyleNamesAllowedForPageInArea(WebPage? page, string? areaName, bool onlySelectable, CancellationToken cancellationToken = default)
    {
        if (page == null) return Array.Empty<string>();
        cancellationToken.ThrowIfCancellationRequested();
        return getAllowed(page, areaName, !onlySelectable).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
    }

    /// <summary>
    /// The styles (not deprecated) whose name, shown name or description holds the text (case-insensitive), among those
    /// an area of that name takes (all for an empty area name); all of them for an empty text.
    /// </summary>
    public List<WebArticleStyle> GetAllStylesBySearchTerm(string? searchTerm, string? areaName, CancellationToken cancellationToken = default)
    {
        var term = searchTerm?.Trim() ?? string.Empty;
        var result = new List<WebArticleStyle>();
        foreach (var style in GetAllStyles())
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (!string.IsNullOrEmpty(areaName) && style.AllowedAreaNames.Length > 0 &&
                !style.AllowedAreaNames.Contains(areaName!, StringComparer.OrdinalIgnoreCase)) continue;
            if (term.Length > 0 && !new[] { style.Name, style.UIName, style.Description }
                    .Any(t => t != null && t.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0)) continue;
            result.Add(style);
        }

        return result;
    }
}
