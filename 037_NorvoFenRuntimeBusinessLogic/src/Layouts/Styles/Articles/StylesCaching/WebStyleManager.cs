using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

/// <summary>
/// The article styles a project's articles are rendered with (<c>project.StyleManager</c>): those of
/// the project, the user's widgets and the project's layout, read once until <see cref="ClearCache"/>.
/// </summary>
public sealed partial class WebStyleManager : IWebProjectAreaCache
{
    private readonly WebProject _project;
    private ScopedArticleStyles? _styles;

    public WebStyleManager(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public IReadOnlyList<WebArticleStyle> GetAllArticleStyles() => styles.AllStyles.Select(s => s.Style).ToArray();

    /// <summary>All styles, read afresh as <see cref="ScopedStylesReadController.ReadAllArticleStyles(bool, bool, bool, LegacyInMemoryAdapterBehavior, bool)"/> does.</summary>
    public IReadOnlyList<WebArticleStyle> GetAllArticleStyles(bool onlyForSafety, LegacyInMemoryAdapterBehavior legacyBehavior = LegacyInMemoryAdapterBehavior.UseAll) =>
        new ScopedStylesReadController(_project.Context.GetFolderScopeSearchContext(_project), _project.Context.WidgetDownloader)
            .ReadAllArticleStyles(onlyForSafety, false, true, legacyBehavior, false)
            .AllStyles.Select(s => s.Style).ToArray();

    /// <summary>The style of that name (case-insensitive); null when there is none.</summary>
    public WebArticleStyle? GetArticleStyleByName(string? name) => styles.GetStyleByName(name);

    /// <summary>The same as <see cref="GetArticleStyleByName"/> (the styles are read once anyway).</summary>
    public WebArticleStyle? GetArticleStyleByNameCached(string? name) => GetArticleStyleByName(name);

    /// <summary>Whether an article of the project uses the style.</summary>
    public bool IsArticleStyleUsed(string? name) =>
        !string.IsNullOrWhiteSpace(name) && _project.ArticleManager.GetArticlesByArticleStyleName(name!).Any();

    public void ClearCache() => (_styles, _categories) = (null, null);

    private ScopedArticleStyles styles =>
        _styles ??= new ScopedStylesReadController(_project.Context.GetFolderScopeSearchContext(_project), _project.Context.WidgetDownloader)
            .ReadAllArticleStyles();
}
