using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

// What the main program's article editors read and write besides the values of the article itself:
// the texts and prices per language as one group, the unit price ("Grundpreis") and the guarantee documents.
public partial class ShopArticleModel : Grundpreis.IShopGrundpreisCapable
{
    public static readonly string[] MultiLanguageProperties =
    {
        nameof(ShopArticleLanguageModel.Name), nameof(ShopArticleLanguageModel.ShortDescription), nameof(ShopArticleLanguageModel.Description),
        nameof(ShopArticleLanguageModel.Price), nameof(ShopArticleLanguageModel.NonReducedPrice),
        nameof(ShopArticleLanguageModel.SeoName), nameof(ShopArticleLanguageModel.SeoDescription),
    };

    /// <summary>False for goods that are not shipped (downloads, services).</summary>
    public bool IsPhysicalGoods { get; set; } = true;

    /// <summary>Whether the legal guarantee notice is shown with the article (as the editor's choice, an int).</summary>
    public int LegalGuaranteeNoticeMode { get; set; }

    public string? GaranLabelFileOid { get; set; }

    public string? GaranTermsFileOid { get; set; }

    public string? GaranTermsUrl { get; set; }

    public string? GaranLanguageCode { get; set; }

    public bool? UseGrundpreis { get; set; }

    public decimal? GrundpreisMasseinheitValue { get; set; }

    public string? GrundpreisMasseinheitUnit { get; set; }

    public decimal? GrundpreisBasiseinheitValue { get; set; }

    public string? GrundpreisBasiseinheitUnit { get; set; }

    public decimal LatestCalculationResultValue1 { get; set; }

    public string? LatestCalculationResultUnit1 { get; set; }

    public decimal LatestCalculationResultValue2 { get; set; }

    public string? LatestCalculationResultUnit2 { get; set; }

    /// <summary>The texts and prices of all languages, by property name (numbers as invariant text).</summary>
    public MultiLanguageTextGroup ToMultiLanguageText(ShopContext? context = null) =>
        ShopMultiLanguageBinding.ToGroup(Languages, MultiLanguageProperties);

    /// <summary>Takes the texts and prices of the group into the language entries (adding the entries of new codes).</summary>
    public void FromMultiLanguageText(MultiLanguageTextGroup group, ShopContext context) =>
        ShopMultiLanguageBinding.FromGroup(group, Languages ??= new(), code => GetLanguage(code, context));
}

public partial class ShopArticleLanguageModel
{
    /// <summary>The guarantee documents of the language (the editor's mode as an int; null: the article's).</summary>
    public int? LocalizedGaranMode { get; set; }

    public string? LocalizedGaranLabelFileOid { get; set; }

    public string? LocalizedGaranTermsFileOid { get; set; }

    public string? LocalizedGaranTermsUrl { get; set; }

    public string? LocalizedGaranLanguageCode { get; set; }

    public string? LocalizedGaranAlternativeText { get; set; }
}

public partial class ShopArticleModel
{
    /// <summary>
    /// Drops the article's thumbnail from the host's picture cache (key: the project's
    /// <see cref="Webbing.Projects.WebProject.UniqueID"/> and the article's ID, as the lists keep it),
    /// so that the next list shows its picture as it is now.
    /// </summary>
    public void InvalidateImageCache(Common.IGenericImageCachingContext cachingContext, ShopContext context)
    {
        if (cachingContext == null) throw new ArgumentNullException(nameof(cachingContext));
        if ((Id ?? 0) <= 0) return;
        cachingContext.PutScaledImageToCache(RuntimeBase.Caching.MemCacheHelper.MakeKey(context.Project.UniqueID, Id!.Value), null);
    }
}
