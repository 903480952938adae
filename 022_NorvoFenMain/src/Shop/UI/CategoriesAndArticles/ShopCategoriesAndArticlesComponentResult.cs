/*
 * Holds the modal's outcome: whether changes were saved and the selected article or category id.
 */
namespace NorvoFen.Main.Shop.UI.CategoriesAndArticles;

public sealed class ShopCategoriesAndArticlesComponentResult
{
    public bool SavedChanges { get; set; }
    public int SelectedArticleId { get; set; }
    public int SelectedCategoryId { get; set; }
}
