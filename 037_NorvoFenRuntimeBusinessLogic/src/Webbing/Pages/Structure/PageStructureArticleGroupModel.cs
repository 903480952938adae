namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>An article group a page template puts into an area of the new page.</summary>
public sealed class PageStructureArticleGroupModel
{
    public string? AreaName { get; set; }

    public string? ArticleGroupName { get; set; }
}
