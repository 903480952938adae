using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>An option of an article, e.g. "Größe" ([ShopArticleOption], parent: the article).</summary>
public partial class ShopArticleOptionModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int ArticleId { get; set; }

    [JsonIgnore]
    public ShopArticleModel? Article { get; set; }

    public int OrderPosition { get; set; }

    public List<ShopArticleOptionLanguageModel> Languages { get; set; } = new();

    /// <summary>The option's values, when read through the option controller or set by the caller.</summary>
    [JsonIgnore]
    public List<ShopArticleOptionValueModel>? Values { get; set; }

    public ShopArticleOptionModel Initialize(ShopArticleModel article, ShopContext context)
    {
        Article = article;
        ArticleId = article.Id ?? 0;
        return this;
    }

    public ShopArticleOptionLanguageModel GetLanguage(string languageCode, ShopContext context, bool allowEmpty = false) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);
}

public class ShopArticleOptionLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public string? Name { get; set; }

    public int? ArticleOptionId { get; set; }

    [JsonIgnore]
    public ShopArticleOptionModel? ArticleOption { get; set; }
}

/// <summary>A value of an article option, e.g. "XL" ([ShopArticleOptionValue], parent: the option).</summary>
public partial class ShopArticleOptionValueModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int? ArticleOptionId { get; set; }

    [JsonIgnore]
    public ShopArticleOptionModel? ArticleOption { get; set; }

    public int OrderPosition { get; set; }

    public List<ShopArticleOptionValueLanguageModel> Languages { get; set; } = new();

    public ShopArticleOptionValueModel Initialize(ShopArticleOptionModel option, ShopContext context)
    {
        ArticleOption = option;
        ArticleOptionId = option.Id;
        return this;
    }

    public ShopArticleOptionValueLanguageModel GetLanguage(string languageCode, ShopContext context, bool allowEmpty = false) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);
}

public class ShopArticleOptionValueLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public string? Value { get; set; }

    public int? ArticleOptionValueId { get; set; }

    [JsonIgnore]
    public ShopArticleOptionValueModel? ArticleOptionValue { get; set; }
}
