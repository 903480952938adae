using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

/// <summary>Reads the paragraph columns of a project's pages.</summary>
public class WebParagraphColumnManager
{
    public WebParagraphColumnManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public WebParagraphColumn? GetParagraphColumnByID(int paragraphColumnID) =>
        PageContentQuery.ReadByID(WebProject, WebParagraphColumn.ParagraphColumnTableName, paragraphColumnID, () => new WebParagraphColumn(WebProject));

    /// <summary>The columns of one paragraph, in their order.</summary>
    public List<WebParagraphColumn> GetParagraphColumns(int paragraphID) =>
        PageContentQuery.Read(WebProject, WebParagraphColumn.ParagraphColumnTableName, "[ParagraphID] = @ParagraphID",
            () => new WebParagraphColumn(WebProject), ("@ParagraphID", paragraphID));

    public int CountParagraphColumns(int paragraphID) =>
        PageContentQuery.Count(WebProject, WebParagraphColumn.ParagraphColumnTableName, "[ParagraphID] = @ParagraphID", ("@ParagraphID", paragraphID));

    public int CountArticlesForParagraphColumn(int paragraphColumnID, ArticleActiveMode activeMode) =>
        WebProject.ArticleManager.GetArticlesForParagraphColumn(paragraphColumnID, activeMode).Count;
}
