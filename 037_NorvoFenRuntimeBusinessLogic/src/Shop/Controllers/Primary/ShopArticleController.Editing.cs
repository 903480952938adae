using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

public partial class ShopArticleController
{
    /// <summary>Puts the article into exactly these categories, as the editors hand them over.</summary>
    public void SetCategoriesForArticle(ShopArticleModel? article, IEnumerable<ShopCategoryModel> categories, bool keepOrderPositions = true) =>
        SetCategoriesForArticle(article, (categories ?? throw new ArgumentNullException(nameof(categories))).Select(c => Normalize(c?.Id)).Where(id => id > 0), keepOrderPositions);
}
