/*
 * Side on which new content is added, or None.
 */
namespace NorvoFen.Main.ContentOperations.Article.Add;

internal enum ArticleAddDirection
{
	None,
	Top,
	Right,
	Bottom,
	Left,
}
