/*
 * Carries an article's start and destination location, the article id order in both columns, and
 * the id of the moved article, all read by ArticleChangeOrderController.
 */
#nullable enable

namespace NorvoFen.Main.ContentOperations.Article.MoveUpDown;

internal sealed class ArticlesReorderInformation
{
	public string? StartAreaName { get; set; }

	public int StartParagraphID { get; set; }

	public int StartParagraphColumnID { get; set; }

	public int[]? StartArticleIDs { get; set; }

	public string? DestinationAreaName { get; set; }

	public int DestinationParagraphID { get; set; }

	public int DestinationParagraphColumnID { get; set; }

	public int[]? DestinationArticleIDs { get; set; }

	public int MovedArticleID { get; set; }
}
