using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

public partial class ShopArticlesCategoriesController
{
    /// <summary>Stores the link of an article to a category with its (new) position in the category.</summary>
    public void Store(int id, int articleId, int categoryId, int orderPosition)
    {
        Store(new ShopArticlesCategoriesModel
        {
            Id = id,
            ArticleId = articleId,
            CategoryId = categoryId,
            OrderPosition = orderPosition,
        });
    }
}
