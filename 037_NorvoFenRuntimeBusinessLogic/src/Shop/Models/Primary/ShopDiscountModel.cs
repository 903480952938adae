using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>
/// A discount voucher ([ShopDiscount]): a code, an amount per currency code
/// (<see cref="Languages"/>) taken off as money or as a percentage, limits in time and in
/// number of uses, and optionally restricted to articles and categories
/// ([ShopDiscountRestriction], read into <see cref="Articles"/> and <see cref="Categories"/>).
/// </summary>
public partial class ShopDiscountModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public DateTime CreatedAt { get; set; }

    public string? Code { get; set; }

    public ShopAmountMode AmountMode { get; set; } = ShopAmountMode.Percentage;

    public bool IsActive { get; set; } = true;

    public bool LimitValidFrom { get; set; }

    public DateTime ValidFrom { get; set; }

    public bool LimitValidUntil { get; set; }

    public DateTime ValidUntil { get; set; }

    /// <summary>True: the voucher may be used <see cref="UsageCount"/> more times.</summary>
    public bool LimitCount { get; set; }

    public int UsageCount { get; set; }

    public List<ShopDiscountLanguageModel> Languages { get; set; } = new();

    /// <summary>The articles the discount is restricted to (none: no restriction by article).</summary>
    [JsonIgnore]
    public List<ShopArticleModel> Articles { get; set; } = new();

    /// <summary>The categories the discount is restricted to (none: no restriction by category).</summary>
    [JsonIgnore]
    public List<ShopCategoryModel> Categories { get; set; } = new();

    public ShopDiscountModel Initialize(ShopContext context)
    {
        CreatedAt = DateTime.Now;
        ValidFrom = CreatedAt.Date;
        ValidUntil = ValidFrom.AddDays(28);
        IsActive = true;
        return this;
    }

    public ShopDiscountLanguageModel GetLanguage(string languageCode, ShopContext context) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);
}

/// <summary>The amount of a discount for one currency code.</summary>
public class ShopDiscountLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public decimal Amount { get; set; }

    public int? DiscountId { get; set; }

    [JsonIgnore]
    public ShopDiscountModel? Discount { get; set; }
}
