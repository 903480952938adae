using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Common;

/// <summary>The order of the columns of a paragraph and of the articles of a column.</summary>
public static class WebArticleParagraphColumnHelper
{
    /// <summary>Numbers the columns in the order given (0, 1, …) and stores those whose position changed and the new ones.</summary>
    public static void EnsureParagraphColumnsOrderPositionForNewParagraphColumns(IList<WebParagraphColumn>? columns)
    {
        if (columns == null) return;
        for (var index = 0; index < columns.Count; index++)
        {
            var column = columns[index];
            if (column.OrderPosition == index && !column.IsNew) continue;
            column.OrderPosition = index;
            column.Store(StoreInformation.All);
        }
    }

    /// <summary>The articles of the article's column before it and after it, in their order (the lists are filled, not replaced).</summary>
    public static void GetArticlesBeforeAndAfterInColumn(WebArticle? article, ref List<WebArticle> articlesBefore, ref List<WebArticle> articlesAfter)
    {
        articlesBefore ??= new List<WebArticle>();
        articlesAfter ??= new List<WebArticle>();
        var column = article?.ParagraphColumn;
        if (column == null) return;
        var articles = column.GetArticles();
        var index = articles.FindIndex(a => a.ID == article!.ID);
        if (index < 0) return;
        articlesBefore.AddRange(articles.Take(index));
        articlesAfter.AddRange(articles.Skip(index + 1));
    }
}
