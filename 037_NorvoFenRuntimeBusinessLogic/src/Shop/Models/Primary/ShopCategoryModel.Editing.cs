using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

// The category's texts of all languages as one group, as the main program's category editors switch between the legal entities.
public partial class ShopCategoryModel
{
    public MultiLanguageTextGroup ToMultiLanguageText(ShopContext? context = null) =>
        ShopMultiLanguageBinding.ToGroup(Languages,
            nameof(ShopCategoryLanguageModel.Name), nameof(ShopCategoryLanguageModel.Description),
            nameof(ShopCategoryLanguageModel.SeoName), nameof(ShopCategoryLanguageModel.SeoDescription));

    public void FromMultiLanguageText(MultiLanguageTextGroup group, ShopContext context) =>
        ShopMultiLanguageBinding.FromGroup(group, Languages ??= new(), code => GetLanguage(code, context));
}

public partial class ShopCategoryModel
{
    // The editors bind the texts by these names (nameof); each gives the first language entry's value.
    [Newtonsoft.Json.JsonIgnore]
    public string? Name => Languages?.FirstOrDefault()?.Name;

    [Newtonsoft.Json.JsonIgnore]
    public string? Description => Languages?.FirstOrDefault()?.Description;

    [Newtonsoft.Json.JsonIgnore]
    public string? SeoName => Languages?.FirstOrDefault()?.SeoName;

    [Newtonsoft.Json.JsonIgnore]
    public string? SeoDescription => Languages?.FirstOrDefault()?.SeoDescription;
}
