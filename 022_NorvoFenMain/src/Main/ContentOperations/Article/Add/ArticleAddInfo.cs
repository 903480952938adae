/*
 * Two enums: a context kind with five members, and a direction that is None or one of four sides.
 */
namespace NorvoFen.Main.Main.ContentOperations.Article.Add;

internal enum ArticleAddContext
{
    Article,
    Container,
    Paragraph,
    Column,
    Area,
}

internal enum ArticleAddDirection
{
    None,
    Top,
    Right,
    Bottom,
    Left
}
