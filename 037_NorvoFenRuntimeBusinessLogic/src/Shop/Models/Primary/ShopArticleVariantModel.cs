using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>
/// A variant of an article: one combination of values of the article's options, with its own
/// number, picture, unit price ("Grundpreis") data and prices per language
/// ([ShopArticleVariant], parent: the article; the option values are kept by their IDs).
/// </summary>
public partial class ShopArticleVariantModel : IShopEntity, Grundpreis.IShopGrundpreisCapable
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int ArticleId { get; set; }

    [JsonIgnore]
    public ShopArticleModel? Article { get; set; }

    public string? Number { get; set; }

    public string? Vendor { get; set; }

    public string? Ean { get; set; }

    public decimal Weight { get; set; }

    public string? ImageOid { get; set; }

    public int OrderPosition { get; set; }

    public bool? UseGrundpreis { get; set; }

    public decimal? GrundpreisMasseinheitValue { get; set; }

    public string? GrundpreisMasseinheitUnit { get; set; }

    public decimal? GrundpreisBasiseinheitValue { get; set; }

    public string? GrundpreisBasiseinheitUnit { get; set; }

    public decimal LatestCalculationResultValue1 { get; set; }

    public string? LatestCalculationResultUnit1 { get; set; }

    public decimal LatestCalculationResultValue2 { get; set; }

    public string? LatestCalculationResultUnit2 { get; set; }

    public List<ShopArticleVariantLanguageModel> Languages { get; set; } = new();

    /// <summary>The IDs of <see cref="OptionValues"/>, as stored.</summary>
    public List<int> OptionValueIds { get; set; } = new();

    /// <summary>The option values that make up the variant (read with it; stored as <see cref="OptionValueIds"/>).</summary>
    [JsonIgnore]
    public List<ShopArticleOptionValueModel> OptionValues { get; set; } = new();

    public ShopArticleVariantModel Initialize(ShopArticleModel? article, ShopContext context)
    {
        Article = article;
        ArticleId = article?.Id ?? 0;
        return this;
    }

    public ShopArticleVariantLanguageModel GetLanguage(string languageCode, ShopContext context) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);
}

public partial class ShopArticleVariantLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public decimal Price { get; set; }

    public decimal NonReducedPrice { get; set; }

    public int ArticleVariantId { get; set; }

    [JsonIgnore]
    public ShopArticleVariantModel? ArticleVariant { get; set; }
}
