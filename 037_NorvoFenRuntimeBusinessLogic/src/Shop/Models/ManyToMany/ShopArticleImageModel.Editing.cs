using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;

public partial class ShopArticleImageModel
{
    /// <summary>Binds a new picture to its article (before it is added to the article's images and stored with it).</summary>
    public ShopArticleImageModel Initialize(ShopArticleModel article, ShopContext context)
    {
        Article = article;
        ArticleId = article?.Id ?? 0;
        return this;
    }
}
