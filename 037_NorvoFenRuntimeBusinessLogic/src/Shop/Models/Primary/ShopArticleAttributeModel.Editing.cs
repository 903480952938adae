using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

// The attribute's name and choices in all languages as one group, and the list rows of sets and attributes, for the main program's editors.
public partial class ShopArticleAttributeModel
{
    public MultiLanguageTextGroup ToMultiLanguageText(ShopContext? context = null) =>
        ShopMultiLanguageBinding.ToGroup(Languages, nameof(ShopArticleAttributeLanguageModel.Name), nameof(ShopArticleAttributeLanguageModel.SelectListValues));

    public void FromMultiLanguageText(MultiLanguageTextGroup group, ShopContext context) =>
        ShopMultiLanguageBinding.FromGroup(group, Languages ??= new(), code => GetLanguage(code, context));

    public ShopArticleAttributeViewModel ToViewModel(ShopContext context) => new(this, context);
}

public partial class ShopArticleAttributeSetModel
{
    public ShopArticleAttributeSetViewModel ToViewModel(ShopContext context) => new(this);
}

public partial class ShopArticleAttributeModel
{
    // The editors bind the texts by these names (nameof); each gives the first language entry's value.
    [Newtonsoft.Json.JsonIgnore]
    public string? Name => Languages?.FirstOrDefault()?.Name;

    [Newtonsoft.Json.JsonIgnore]
    public string? SelectListValues => Languages?.FirstOrDefault()?.SelectListValues;
}
