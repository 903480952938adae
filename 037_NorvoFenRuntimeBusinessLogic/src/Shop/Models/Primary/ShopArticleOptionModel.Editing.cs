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

public partial class ShopArticleOptionModel
{
    /// <summary>A new option of the article; with <paramref name="placeAtEnd"/> it comes after the article's options.</summary>
    public ShopArticleOptionModel Initialize(ShopArticleModel article, ShopContext context, bool placeAtEnd)
    {
        Initialize(article, context);
        if (placeAtEnd) OrderPosition = (article.Options ?? new List<ShopArticleOptionModel>()).Where(o => !ReferenceEquals(o, this)).Select(o => o.OrderPosition + 1).DefaultIfEmpty(0).Max();
        return this;
    }

    /// <summary>The entry of the default legal entity's language, else the first one (for showing the name).</summary>
    public ShopArticleOptionLanguageModel GetLanguage(ShopContext context) =>
        ShopLanguageList.Get(Languages ??= new(), new Controllers.Primary.ShopLegalEntityController(context).DefaultLanguageCode, context, null, true);
}

public partial class ShopArticleOptionValueModel
{
    /// <summary>A new value of the option; with <paramref name="placeAtEnd"/> it comes after the option's values.</summary>
    public ShopArticleOptionValueModel Initialize(ShopArticleOptionModel option, ShopContext context, bool placeAtEnd)
    {
        Initialize(option, context);
        if (placeAtEnd) OrderPosition = (option.Values ?? new List<ShopArticleOptionValueModel>()).Where(v => !ReferenceEquals(v, this)).Select(v => v.OrderPosition + 1).DefaultIfEmpty(0).Max();
        return this;
    }
}
