/*
 * Kind of content element next to which an article is added.
 */
namespace NorvoFen.Main.ContentOperations.Article.Add;

internal enum ArticleAddContext
{
	Article,
	Container,
	Paragraph,
	Column,
	Area,
}
