/*
 * Tells the caller whether the option value dialog saved changes.
 */
namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public sealed class ShopArticleOptionValueComponentResult
{
	public bool SavedChanges { get; init; }
}
