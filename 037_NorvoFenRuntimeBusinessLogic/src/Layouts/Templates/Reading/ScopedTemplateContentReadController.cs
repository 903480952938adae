using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;

/// <summary>Reads the article styles (with their item templates) of a scoped search, as <see cref="ScopedStylesReadController"/> finds them.</summary>
public sealed class ScopedTemplateContentReadController
{
    public ScopedTemplateContentReadController(FolderScopeSearchContext context, ISingleWidgetDownloadProcessImplementer? widgetDownloader)
    {
        Context = context ?? throw new ArgumentNullException(nameof(context));
        WidgetDownloader = widgetDownloader;
    }

    public FolderScopeSearchContext Context { get; }

    public ISingleWidgetDownloadProcessImplementer? WidgetDownloader { get; }

    public IReadOnlyList<WebArticleStyle> ReadAllArticleStyles() =>
        new ScopedStylesReadController(Context, WidgetDownloader).ReadAllArticleStyles().AllStyles.Select(s => s.Style).ToArray();

    /// <summary>The style of that name (case-insensitive, the first scope wins); null when there is none.</summary>
    public WebArticleStyle? GetArticleStyleByName(string? name) =>
        string.IsNullOrWhiteSpace(name) ? null : ReadAllArticleStyles().FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
}
