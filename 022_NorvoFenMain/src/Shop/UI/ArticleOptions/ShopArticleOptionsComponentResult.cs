/*
 * Reports whether the options modal saved any changes before it closed.
 */
namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public sealed class ShopArticleOptionsComponentResult
{
    public bool SavedChanges { get; init; }
}
