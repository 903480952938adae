using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>A category of the shop ([ShopCategory]); categories form a tree through ParentId (null at the top).</summary>
public partial class ShopCategoryModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public int? ParentId { get; set; }

    public int OrderPosition { get; set; }

    public bool IsActive { get; set; } = true;

    public string? Slug { get; set; }

    public string? ImageOid { get; set; }

    public List<ShopCategoryLanguageModel> Languages { get; set; } = new();

    /// <summary>A new category below the given parent (0: at the top), with an entry for the default language.</summary>
    public ShopCategoryModel Initialize(ShopContext context, int parentId)
    {
        ParentId = parentId > 0 ? parentId : null;
        IsActive = true;
        GetLanguage(new ShopLegalEntityController(context).DefaultLanguageCode, context);
        return this;
    }

    public ShopCategoryLanguageModel GetLanguage(string languageCode, ShopContext context) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode);

    public ShopCategoryLanguageModel GetLanguage(string languageCode, ShopContext context, string? fallbackLanguageCode, bool useFallback) =>
        ShopLanguageList.Get(Languages ??= new(), languageCode, context, fallbackLanguageCode, useFallback);

    public override string ToString() => $"{Languages?.FirstOrDefault()?.Name} ({Id})";
}

public class ShopCategoryLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public string? Name { get; set; }

    public string? Description { get; set; }

    public string? ArticleListTemplate { get; set; }

    public string? ArticleDetailsTemplate { get; set; }

    public string? SeoName { get; set; }

    public string? SeoDescription { get; set; }
}
