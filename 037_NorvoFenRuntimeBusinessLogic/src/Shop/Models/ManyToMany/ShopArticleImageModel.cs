using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;

/// <summary>A picture of an article: an image asset of the project, named by its OID ([ShopArticleImage], parent: the article).</summary>
public partial class ShopArticleImageModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int ArticleId { get; set; }

    [JsonIgnore]
    public ShopArticleModel? Article { get; set; }

    public string? ImageOid { get; set; }

    public int OrderPosition { get; set; }
}
