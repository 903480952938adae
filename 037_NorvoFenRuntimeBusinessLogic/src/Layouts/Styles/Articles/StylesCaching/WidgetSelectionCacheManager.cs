using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

/// <summary>
/// The article styles the insert dialog offers (<c>project.WidgetSelectionCacheManager</c>), from the project's
/// <see cref="WebStyleManager"/>: all that are not deprecated, ordered by order position and name; by category
/// or by a search term.
/// </summary>
public sealed class WidgetSelectionCacheManager
{
    private readonly WebProject _project;

    public WidgetSelectionCacheManager(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>All styles not deprecated; styles meant for editing on the page only with <paramref name="includeExplicitInlineEditing"/>.</summary>
    public IEnumerable<ArticleSelectElementInformation> GetAllStyles(bool includeExplicitInlineEditing = false, CancellationToken cancellationToken = default)
    {
        foreach (var style in _project.StyleManager.GetAllArticleStyles()
                     .Where(s => !s.IsDeprecated && (includeExplicitInlineEditing || !s.IsExplicitInlineEditingStyle))
                     .OrderBy(s => s.OrderPosition)
                     .ThenBy(s => s.UINameIntelligent, StringComparer.CurrentCultureIgnoreCase))
        {
            cancellationToken.ThrowIfCancellationRequested();
            yield return new ArticleSelectElementInformation(style);
        }
    }

    /// <summary>The styles listed under a category (a style with an unknown category under the fallback or default one); all for none.</summary>
    public IEnumerable<ArticleSelectElementInformation> GetStylesForRootCategory(WebStyleRootCategory? rootCategory, CancellationToken cancellationToken = default)
    {
        if (rootCategory == null) return GetAllStyles(false, cancellationToken);
        var categories = _project.StyleManager.GetCategories();
        return GetAllStyles(false, cancellationToken).Where(s =>
            string.Equals(categories.GetForStyle(s.RootCategoryInternalName)?.InternalName, rootCategory.InternalName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The styles whose name, UI name or description holds the term (case-insensitive) and that the area allows (any area for none).</summary>
    public IEnumerable<ArticleSelectElementInformation> GetAllStylesBySearchTerm(string? searchTerm, string? areaName, CancellationToken cancellationToken = default)
    {
        var term = searchTerm?.Trim() ?? string.Empty;
        return GetAllStyles(false, cancellationToken).Where(s =>
            (string.IsNullOrEmpty(areaName) || s.IsAllowedForArea(areaName)) &&
            new[] { s.Name, s.UIName, s.Description }.Any(t => t?.IndexOf(term, StringComparison.CurrentCultureIgnoreCase) >= 0));
    }
}
