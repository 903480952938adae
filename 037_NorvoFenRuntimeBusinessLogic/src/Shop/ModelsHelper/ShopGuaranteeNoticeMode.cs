namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// The GARAN modes of an article's language (as int, see <see cref="ShopGuaranteeDocuments"/>).
/// </summary>
public static class ShopGuaranteeNoticeMode
{
    /// <summary>The article brings its own guarantee documents (label, terms, language), which must all be given.</summary>
    public const int NoDraftGuaranty = ShopGuaranteeDocuments.ModeOwnDocuments;
}
