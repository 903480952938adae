/*
 * Possible outcomes of deleting an article.
 */
namespace NorvoFen.Main.ContentOperations.Article.Delete;

internal enum ArticleDeleteResult
{
	WasDeleted,
	WasCanceled,
	WantGoto,
	None,
}
