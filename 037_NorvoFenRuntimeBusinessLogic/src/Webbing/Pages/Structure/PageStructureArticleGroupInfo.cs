using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>An article group of a page template, resolved in a project; <see cref="ArticleGroup"/> is null when the project has none of that name.</summary>
public sealed class PageStructureArticleGroupInfo
{
    public string? AreaName { get; init; }

    public string? ArticleGroupName { get; init; }

    public ArticleGroup? ArticleGroup { get; init; }
}
