using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;

/// <summary>What to insert where: the group, the project, the page and its area.</summary>
public class ArticleGroupImportInformation
{
    public ArticleGroup? ArticleGroup { get; set; }

    public WebProject? Project { get; set; }

    public WebPage? Page { get; set; }

    public string? AreaName { get; set; }
}
