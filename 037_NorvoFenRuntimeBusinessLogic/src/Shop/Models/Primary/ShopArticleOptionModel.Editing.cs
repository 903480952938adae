using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

// The names of an option and its values in all languages as one group, and their list rows, for the main program's editors.
public partial class ShopArticleOptionModel
{
    public MultiLanguageTextGroup ToMultiLanguageText(ShopContext? context = null) =>
        ShopMultiLanguageBinding.ToGroup(Languages, nameof(ShopArticleOptionLanguageModel.Name));

    public void FromMultiLanguageText(MultiLanguageTextGroup group, ShopContext context) =>
        ShopMultiLanguageBinding.FromGroup(group, Languages ??= new(), code => GetLanguage(code, context));

    public ShopArticleOptionViewModel ToViewModel(ShopContext context, bool useFallback = true) => new(this, context, null, useFallback);

    public ShopArticleOptionViewModel ToViewModel(ShopContext context, string? languageCode, bool useFallback = true) => new(this, context, languageCode, useFallback);
}

public partial class ShopArticleOptionValueModel
{
    public MultiLanguageTextGroup ToMultiLanguageText(ShopContext? context = null) =>
        ShopMultiLanguageBinding.ToGroup(Languages, nameof(ShopArticleOptionValueLanguageModel.Value));

    /// <summary>With <paramref name="cascadeDelete"/> the wordings left empty are removed.</summary>
    public void FromMultiLanguageText(MultiLanguageTextGroup group, ShopContext context, bool cascadeDelete = false) =>
        ShopMultiLanguageBinding.FromGroup(group, Languages ??= new(), code => GetLanguage(code, context), cascadeDelete);

    public ShopArticleOptionValueViewModel ToViewModel(ShopContext context) => new(this, context);

    public ShopArticleOptionValueViewModel ToViewModel(ShopContext context, string? languageCode, bool useFallback = true) => new(this, context, languageCode, useFallback);
}

public partial class ShopArticleOptionValueModel
{
    /// <summary>The first language entry's text (the editors bind the texts by this name).</summary>
    [Newtonsoft.Json.JsonIgnore]
    public string? Value => Languages?.FirstOrDefault()?.Value;
}
