/*
 * Result type read back from the root-categories modal after a confirmed close.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

public sealed class ArticleStyleRootCategoriesComponentResult
{
	public bool SavedChanges { get; init; }
}
