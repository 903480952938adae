using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>The article groups a page template puts into the new page, in their order.</summary>
public sealed class PageStructureContentModel
{
    public PageStructureArticleGroupModel[] ArticleGroups { get; set; } = Array.Empty<PageStructureArticleGroupModel>();

    /// <summary>The article groups looked up by name in the project's scopes (see <c>WebStyleManager.GetArticleGroupByName</c>).</summary>
    public PageStructureArticleGroupInfo[] GetArticleGroupInfos(WebProject project) =>
        ArticleGroups.Select(g => new PageStructureArticleGroupInfo
        {
            AreaName = g.AreaName,
            ArticleGroupName = g.ArticleGroupName,
            ArticleGroup = project.StyleManager.GetArticleGroupByName(g.ArticleGroupName),
        }).ToArray();
}
