/*
 * Carries the number of imported articles back to the caller.
 */
namespace NorvoFen.Main.Shop.UI.ArticleImport;

public sealed class ShopArticleImportComponentResult
{
	public int ImportCount { get; init; }
}
