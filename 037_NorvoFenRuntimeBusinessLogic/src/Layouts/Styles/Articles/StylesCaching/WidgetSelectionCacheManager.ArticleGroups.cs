namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

public sealed partial class WidgetSelectionCacheManager
{
    /// <summary>
    /// The article groups the insert list offers as entries (see <see cref="ArticleSelectElementInformation.ArticleGroup"/>):
    /// those of the project's scopes that are not deprecated, ordered by order position and name.
    /// </summary>
    public IEnumerable<ArticleSelectElementInformation> GetAllArticleGroupStyles(CancellationToken cancellationToken = default)
    {
        foreach (var group in _project.StyleManager.GetAllArticleGroups(false)
                     .Where(g => !g.IsDeprecated)
                     .OrderBy(g => g.OrderPosition)
                     .ThenBy(g => g.UINameIntelligent, StringComparer.CurrentCultureIgnoreCase))
        {
            cancellationToken.ThrowIfCancellationRequested();
            yield return new ArticleSelectElementInformation(group, _project.StyleManager.GetCategories());
        }
    }
}
