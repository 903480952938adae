using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>
/// An article (product) of the shop ([ShopArticle]). Its names, texts and prices are kept per
/// language code of the legal entities (<see cref="Languages"/>); <see cref="VatFactorToUse"/>
/// is the index of the VAT rate of the legal entity that applies. Options, variants and pictures
/// are rows of their own tables, read with it.
/// </summary>
public partial class ShopArticleModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public string? Number { get; set; }

    public string? Vendor { get; set; }

    public string? Ean { get; set; }

    public decimal Weight { get; set; }

    public int VatFactorToUse { get; set; }

    public string? Slug { get; set; }

    public bool IsActive { get; set; } = true;

    /// <summary>Null: as the shop's settings say.</summary>
    public bool? UseStockManagement { get; set; }

    /// <summary>Null: as the shop's settings say.</summary>
    public bool? AllowOrdersWithZeroInStock { get; set; }

    public bool FreeShipping { get; set; }

    public List<ShopArticleLanguageModel> Languages { get; set; } = new();

    /// <summary>The attribute set whose attributes the article shows; 0 for none.</summary>
    public int AttributeSetId { get; set; }

    [JsonIgnore]
    public ShopArticleAttributeSetModel? AttributeSet { get; set; }

    /// <summary>The article's values of its set's attributes (read with it).</summary>
    [JsonIgnore]
    public List<ShopArticleAttributeValueModel>? Attributes { get; set; }

    /// <summary>The article's options, when read through <see cref="ShopArticleOptionController"/> or set by the caller.</summary>
    [JsonIgnore]
    public List<ShopArticleOptionModel>? Options { get; set; }

    [JsonIgnore]
    public List<ShopArticleImageModel>? Images { get; set; }

    [JsonIgnore]
    public List<ShopArticleVariantModel>? Variants { get; set; }

    /// <summary>A new article with the next free number and an entry for the default language.</summary>
    public ShopArticleModel Initialize(ShopContext context)
    {
        IsActive = true;
        Number ??= new ShopArticleController(context).CreateNextArticleNumber();
        GetLanguage(new ShopLegalEntityController(context).DefaultLanguageCode, context);
        return this;
    }

    public ShopArticleLanguageModel GetLanguage(string languageCode, ShopContext context) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);

    public ShopArticleLanguageModel GetLanguage(string languageCode, ShopContext context, string? fallbackLanguageCode, bool useFallback) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode, context, fallbackLanguageCode, useFallback);

    public override string ToString() => $"{Number} {Languages?.FirstOrDefault()?.Name} ({Id})";
}

public partial class ShopArticleLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public string? Name { get; set; }

    public string? Description { get; set; }

    public string? ShortDescription { get; set; }

    /// <summary>The price including VAT.</summary>
    public decimal Price { get; set; }

    /// <summary>The former price shown struck through; 0 for none.</summary>
    public decimal NonReducedPrice { get; set; }

    public string? ArticleDetailTemplate { get; set; }

    public string? SeoName { get; set; }

    public string? SeoDescription { get; set; }
}

/// <summary>The link of an article to a category, with the article's place in that category ([ShopArticlesCategories]).</summary>
public class ShopArticlesCategoriesModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int ArticleId { get; set; }

    public int CategoryId { get; set; }

    public int OrderPosition { get; set; }
}
