/*
 * Counts of options that were deleted and that were not.
 */
namespace NorvoFen.Main.Shop.UI.ArticleOptions;


internal sealed record ShopArticleOptionsDeleteResult(int DeletedCount, int NotDeletedCount);
