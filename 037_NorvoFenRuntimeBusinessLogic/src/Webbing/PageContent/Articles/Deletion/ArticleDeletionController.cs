using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Deletion;

/// <summary>Tells before an article is deleted what the emptied elements above it take along.</summary>
public static class ArticleDeletionController
{
    /// <summary>The column goes along when the article is its only one, and then what deleting the column takes along.</summary>
    public static FutureArticleDeletionResult CalcResultOnFutureDeletion(WebArticle article)
    {
        if (article == null) throw new ArgumentNullException(nameof(article));
        var column = article.ParagraphColumn;
        if (column == null || column.GetArticles().Any(a => a.ID != article.ID)) return new FutureArticleDeletionResult { What = ArticleDeletionEffect.None };
        return new FutureArticleDeletionResult
        {
            What = ParagraphColumnDeletionController.CalcResultOnFutureDeletion(column).What switch
            {
                ParagraphColumnDeletionEffect.Container => ArticleDeletionEffect.Container,
                ParagraphColumnDeletionEffect.Paragraph => ArticleDeletionEffect.Paragraph,
                _ => ArticleDeletionEffect.Column,
            },
        };
    }
}
