using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>
/// Reads the article styles of all scopes of a search context: the project's, the user's
/// downloaded widgets, the layout's own (see <see cref="FolderScopeSearchHelper"/>). A style
/// folder without widget.json is skipped; a broken one is logged and skipped.
/// </summary>
public sealed partial class ScopedStylesReadController
{
    private readonly FolderScopeSearchContext _context;

    public ScopedStylesReadController(FolderScopeSearchContext context, ISingleWidgetDownloadProcessImplementer? widgetDownloader)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
        WidgetDownloader = widgetDownloader;
    }

    /// <summary>The host's widget download (kept for the callers that check for newer styles).</summary>
    public ISingleWidgetDownloadProcessImplementer? WidgetDownloader { get; }

    public ScopedArticleStyles ReadAllArticleStyles() =>
        ReadAllArticleStyles(false, false, true, LegacyInMemoryAdapterBehavior.UseAll, false);

    /// <summary>
    /// All styles; with <paramref name="onlyForDiskScope"/> only those of the folders on disk
    /// outside the layout (the ones a widget download updates).
    /// </summary>
    public ScopedArticleStyles ReadAllArticleStyles(
        bool onlyForSafety,
        bool cacheOnlyOnLibraryDownloads,
        bool readFromRed,
        LegacyInMemoryAdapterBehavior legacyBehavior,
        bool onlyForDiskScope)
    {
        var result = new List<ScopedArticleStyle>();
        foreach (var folder in new FolderScopeSearchHelper(_context).GetFolders(FolderKind.Article, FolderSortOrder.LeafAlphabetical))
        {
            if (onlyForDiskScope && folder.Scope == FolderScope.Layout) continue;

            var jsonFile = Path.Combine(folder.FolderPath.FullName, WebArticleStyle.JsonFileName);
            if (!File.Exists(jsonFile)) continue;

            try
            {
                result.Add(new ScopedArticleStyle(folder.Scope, WebArticleStyle.LoadFromJsonFile(jsonFile, folder.Scope)));
            }
            catch (Exception x) when (x is IOException or Newtonsoft.Json.JsonException)
            {
                LogCentral.SafeLogWarn($"Artikelstil „{jsonFile}“ konnte nicht gelesen werden: {x.Message}");
            }
        }

        return new ScopedArticleStyles(result);
    }
}
