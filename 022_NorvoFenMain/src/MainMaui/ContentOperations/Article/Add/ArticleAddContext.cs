/*
 * Kind of element an article is added relative to: article, container, paragraph, column or area.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Add;

internal enum ArticleAddContext
{
    Article,
    Container,
    Paragraph,
    Column,
    Area
}
