/*
 * Side on which an article is added; None has value zero and is the default.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Add;

internal enum ArticleAddDirection
{
    None,
    Top,
    Right,
    Bottom,
    Left
}
