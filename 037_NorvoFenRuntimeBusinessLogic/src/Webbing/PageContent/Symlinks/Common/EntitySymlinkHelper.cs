using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Common;

/// <summary>Where the symbolic links to a page content element lie.</summary>
public static class EntitySymlinkHelper
{
    /// <summary>The pages that hold a symbolic link to the element (each page once).</summary>
    public static IEnumerable<int> GetPageIDsWithContentThatPointToEntity(WebProject project, int entityID, SymlinkElementType entityType)
    {
        var (table, targetColumn) = entityType switch
        {
            SymlinkElementType.Container => (WebContainer.ContainerTableName, @"TargetContainerID"),
            SymlinkElementType.Paragraph => (WebParagraph.ParagraphTableName, @"TargetParagraphID"),
            SymlinkElementType.ParagraphColumn => (WebParagraphColumn.ParagraphColumnTableName, @"TargetParagraphColumnID"),
            _ => (WebArticle.ArticleTableName, @"TargetArticleID"),
        };
        if (entityID <= 0) return Array.Empty<int>();

        var querier = project.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        var rows = querier.ExecuteTable($"SELECT DISTINCT [PageID] FROM [{table}] WHERE [{targetColumn}] = @ID",
            querier.CreateParameterCollection(querier.CreateParameter("@ID", entityID)), new DataCacheInformation(table));
        return rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).Where(id => id > 0).ToList();
    }
}
