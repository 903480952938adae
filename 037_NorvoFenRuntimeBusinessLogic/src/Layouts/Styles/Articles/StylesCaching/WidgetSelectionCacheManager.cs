using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

/// <summary>
/// The article styles the insert dialog offers (<c>project.WidgetSelectionCacheManager</c>), from the project's
/// <see cref="WebStyleManager"/>: all that are not deprecated, ordered by order position and name; by category
/// or by a search term.
/// </summary>
public sealed partial class WidgetSelectionCacheManager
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
            yield return new ArticleSelectElementInformation(style, _project.StyleManager.GetCategories());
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

    /// <summary>
    /// Forgets the styles and categories read (after styles were downloaded, installed or edited); with
    /// <paramref name="sync"/> they are read again at once, else on their next use.
    /// </summary>
    public void Refill(bool sync = true, Cancelable? wantCancel = null, CancellationToken cancellationToken = default)
    {
        _project.StyleManager.ClearCache();
        if (!sync) return;
        cancellationToken.ThrowIfCancellationRequested();
        if (wantCancel?.WantCancel() == true) throw new OperationCanceledException();
        _ = _project.StyleManager.GetCategories();
    }

    /// <summary>The categories the insert dialog offers (those that are selectable).</summary>
    public IEnumerable<WebStyleRootCategory> GetAllRootStyleCategories(CancellationToken cancellationToken = default) =>
        _project.StyleManager.GetCategories().Where(c => c.IsSelectable);

    /// <summary>The style's entry; null for a style the project doesn't have.</summary>
    public ArticleSelectElementInformation? GetStyleByName(string? name, CancellationToken cancellationToken = default) =>
        _project.StyleManager.GetArticleStyleByName(name) is { } style ? new ArticleSelectElementInformation(style, _project.StyleManager.GetCategories()) : null;

    /// <summary>
    /// The names of the styles the page's template allows in the area ("validArticleStyles" of layout.json; "*" for
    /// every style, which an area without that list, an area the layout doesn't declare and a project without
    /// layout allow). With <paramref name="onlySelectable"/> names of styles the project doesn't have (or that are
    /// deprecated) are left out.
    /// </summary>
    public string[] GetArticleStyleNamesAllowedForPageInArea(WebPage? page, string? areaName, bool onlySelectable, CancellationToken cancellationToken = default)
    {
        var area = PageTemplateFileManager.GetPageTemplateInfo(page)?.AreaInfos
            .FirstOrDefault(a => string.Equals(a.Name, areaName, StringComparison.OrdinalIgnoreCase));
        var names = area == null || area.ValidArticleStyles.Length == 0 ? new[] { "*" } : area.ValidArticleStyles;
        return onlySelectable
            ? names.Where(n => isAll(n) || _project.StyleManager.GetArticleStyleByName(n) is { IsDeprecated: false }).ToArray()
            : names;
    }

    /// <summary>
    /// Whether an article of the style may be put into the page's area: the area allows its name (or all) and the
    /// style allows the area; a deprecated style only with <paramref name="allowDeprecated"/> (e.g. when pasting
    /// existing articles).
    /// </summary>
    public bool IsArticleStyleAllowedForPageInArea(WebPage? page, string? areaName, string? styleName, bool allowDeprecated = false,
        CancellationToken cancellationToken = default)
    {
        var style = _project.StyleManager.GetArticleStyleByName(styleName);
        if (style == null || (style.IsDeprecated && !allowDeprecated)) return false;
        return isAllowedByNames(style, GetArticleStyleNamesAllowedForPageInArea(page, areaName, false)) &&
               new ArticleSelectElementInformation(style).IsAllowedForArea(areaName);
    }

    /// <summary>Whether the category lists a style that the names allow.</summary>
    public bool HasValidArticleStylesInRootCategory(WebStyleRootCategory rootCategory, IEnumerable<string> validArticleStyleNames, CancellationToken cancellationToken = default)
    {
        var names = validArticleStyleNames.ToArray();
        return GetStylesForRootCategory(rootCategory, cancellationToken).Any(s => isAllowedByNames(s.ArticleStyle, names));
    }

    private static bool isAll(string name) => name == "*" || string.Equals(name, WebStyleManager.AllCategoryName, StringComparison.OrdinalIgnoreCase);

    private static bool isAllowedByNames(WebArticleStyle style, IEnumerable<string> names) =>
        names.Any(n => isAll(n) || string.Equals(n, style.Name, StringComparison.OrdinalIgnoreCase));
}
