using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

// What the main program's variant editors read and write: prices per language as one group, the guarantee documents, the list row.
public partial class ShopArticleVariantModel
{
    /// <summary>The guarantee documents of the variant (see <see cref="ModelsHelper.ShopGuaranteeDocuments"/>); a new variant takes the article's.</summary>
    public int GaranMode { get; set; } = ModelsHelper.ShopGuaranteeDocuments.ModeInherited;

    public string? GaranLabelFileOid { get; set; }

    public string? GaranTermsFileOid { get; set; }

    public string? GaranTermsUrl { get; set; }

    public string? GaranLanguageCode { get; set; }

    public MultiLanguageTextGroup ToMultiLanguageText(ShopContext? context = null) =>
        ShopMultiLanguageBinding.ToGroup(Languages, nameof(ShopArticleVariantLanguageModel.Price), nameof(ShopArticleVariantLanguageModel.NonReducedPrice));

    public void FromMultiLanguageText(MultiLanguageTextGroup group, ShopContext context) =>
        ShopMultiLanguageBinding.FromGroup(group, Languages ??= new(), code => GetLanguage(code, context));

    public ShopArticleVariantViewModel ToViewModel(ShopContext context, bool useFallback = true) => new(this, context, useFallback);
}

public partial class ShopArticleVariantLanguageModel
{
    public int? LocalizedGaranMode { get; set; }

    public string? LocalizedGaranLabelFileOid { get; set; }

    public string? LocalizedGaranTermsFileOid { get; set; }

    public string? LocalizedGaranTermsUrl { get; set; }

    public string? LocalizedGaranLanguageCode { get; set; }

    public string? LocalizedGaranAlternativeText { get; set; }
}
