using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>A set of article attributes ([ShopArticleAttributeSet]); an article names one set and has values of its attributes.</summary>
public partial class ShopArticleAttributeSetModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public string? Name { get; set; }

    /// <summary>The set's attributes (read with it; rows of [ShopArticleAttribute]).</summary>
    [JsonIgnore]
    public List<ShopArticleAttributeModel> ArticleAttributes { get; set; } = new();

    public ShopArticleAttributeSetModel Initialize(ShopContext context) => this;
}

/// <summary>An attribute of a set, e.g. "Material" ([ShopArticleAttribute], parent: the set).</summary>
public partial class ShopArticleAttributeModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int ArticleAttributeSetId { get; set; }

    [JsonIgnore]
    public ShopArticleAttributeSetModel? ArticleAttributeSet { get; set; }

    public ShopArticleAttribute Type { get; set; }

    public int OrderPosition { get; set; }

    public int TextMultiLineRowCount { get; set; } = 4;

    public decimal NumericMinValue { get; set; }

    public decimal NumericMaxValue { get; set; }

    public bool NumericAllowFloat { get; set; }

    public bool SelectAllowOwnValues { get; set; }

    public bool SelectShowEmpty { get; set; }

    public List<ShopArticleAttributeLanguageModel> Languages { get; set; } = new();

    public ShopArticleAttributeModel Initialize(ShopArticleAttributeSetModel set, ShopContext context)
    {
        ArticleAttributeSet = set;
        ArticleAttributeSetId = set.Id ?? 0;
        return this;
    }

    public ShopArticleAttributeLanguageModel GetLanguage(string languageCode, ShopContext context) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);
}

public class ShopArticleAttributeLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public string? Name { get; set; }

    /// <summary>The list values of a select attribute, one per line.</summary>
    public string? SelectListValues { get; set; }

    public int ArticleAttributeId { get; set; }

    [JsonIgnore]
    public ShopArticleAttributeModel? ArticleAttribute { get; set; }
}

/// <summary>An article's value of an attribute ([ShopArticleAttributeValue], parent: the article).</summary>
public class ShopArticleAttributeValueModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int ArticleId { get; set; }

    [JsonIgnore]
    public ShopArticleModel? Article { get; set; }

    public int ArticleAttributeId { get; set; }

    [JsonIgnore]
    public ShopArticleAttributeModel? ArticleAttribute { get; set; }

    public List<ShopArticleAttributeValueLanguageModel> Languages { get; set; } = new();

    public ShopArticleAttributeValueLanguageModel GetLanguage(string languageCode, ShopContext context, bool allowEmpty = false) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);
}

public class ShopArticleAttributeValueLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public string? Value { get; set; }

    public int ArticleAttributeValueId { get; set; }

    [JsonIgnore]
    public ShopArticleAttributeValueModel? ArticleAttributeValue { get; set; }
}
