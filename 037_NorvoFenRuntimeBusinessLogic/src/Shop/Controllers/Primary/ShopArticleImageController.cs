using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The pictures of the articles.</summary>
public class ShopArticleImageController : ShopControllerBase<ShopArticleImageModel>
{
    public ShopArticleImageController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticleImage;

    protected override int GetParentId(ShopArticleImageModel item) => item.ArticleId;

    protected override void Validate(ShopArticleImageModel item)
    {
        if (item.ArticleId <= 0) item.ArticleId = Normalize(item.Article?.Id);
        if (!Storage.Exists(ShopTables.Article, item.ArticleId)) throw new InvalidOperationException($"Der Shop-Artikel mit ID {item.ArticleId} des Bilds wurde nicht gefunden.");
        if (string.IsNullOrWhiteSpace(item.ImageOid)) throw new InvalidOperationException("Das Bild des Shop-Artikels nennt kein Bild-Asset.");
    }
}
