using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

public sealed partial class WebStyleManager
{
    /// <summary>
    /// The article groups of the project, the user and the layout (one per name, the first scope wins; see
    /// <see cref="ScopedArticleGroupsReadController"/>); with <paramref name="includeIncomplete"/> also folders whose
    /// download is unfinished.
    /// </summary>
    public IReadOnlyList<ArticleGroup> GetAllArticleGroups(bool includeIncomplete) =>
        new ScopedArticleGroupsReadController(_project.Context.GetFolderScopeSearchContext(_project))
            .ReadAllArticleGroups(false, false, includeIncomplete, false)
            .UniqueArticleGroups.Select(g => g.ArticleGroup).ToArray();

    /// <summary>The article group of that name (case-insensitive); null when there is none.</summary>
    public ArticleGroup? GetArticleGroupByName(string? name) =>
        string.IsNullOrWhiteSpace(name)
            ? null
            : GetAllArticleGroups(false).FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
}
