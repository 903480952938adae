/*
 * Extension methods that read and write an article edit model's per-language text and price
 * dictionaries for whichever legal entity is currently selected. SelectedLanguageCode resolves the
 * key, and each public getter and setter pair passes one dictionary to one of two private helpers,
 * one for string values and one for decimal values. The key is recomputed on every call, so
 * changing SelectedLegalEntityId or LegalEntities changes which entry later calls read and write.
 * Getters return "" or 0m when there is no usable key or entry, and setters do nothing when the
 * key is blank.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Articles;

internal static class ShopArticleEditModelExtensions
{
    public static string SelectedLanguageCode(this ShopArticleEditModel editModel)
    {
        // When no entity matches SelectedLegalEntityId, the first entity is used instead; the
        // result is null only when LegalEntities is empty.
        ShopLegalEntityModel? selectedLegalEntity = editModel.LegalEntities.FirstOrDefault(entity => entity.Id == editModel.SelectedLegalEntityId) ?? editModel.LegalEntities.FirstOrDefault();

        // Trimming and upper-casing make "de " and "DE" resolve to the same key "DE". A code of
        // only spaces becomes "" rather than null, so it skips the fallback below and the helpers
        // treat it as no selection.
        string? languageCode = selectedLegalEntity?.LanguageCode?.Trim().ToUpperInvariant();

        // With no entity or no language code, the first key in NameByLanguageCode is used for
        // every dictionary, and "" is returned when that dictionary is empty too.
        return languageCode ?? editModel.NameByLanguageCode.Keys.FirstOrDefault() ?? string.Empty;
    }

    public static string SelectedCurrencyCode(this ShopArticleEditModel editModel)
    {
        // This uses the same entity choice as SelectedLanguageCode, but the currency code is only
        // trimmed, not upper-cased.
        ShopLegalEntityModel? selectedLegalEntity = editModel.LegalEntities.FirstOrDefault(entity => entity.Id == editModel.SelectedLegalEntityId) ?? editModel.LegalEntities.FirstOrDefault();

        return selectedLegalEntity?.CurrencyCode?.Trim() ?? string.Empty;
    }

    public static string SelectedName(this ShopArticleEditModel editModel)
    {
        return GetSelectedValue(editModel, editModel.NameByLanguageCode);
    }

    public static void SetSelectedName(this ShopArticleEditModel editModel, string value)
    {
        SetSelectedValue(editModel, editModel.NameByLanguageCode, value);
    }

    public static string SelectedDescription(this ShopArticleEditModel editModel)
    {
        return GetSelectedValue(editModel, editModel.DescriptionByLanguageCode);
    }

    public static void SetSelectedDescription(this ShopArticleEditModel editModel, string value)
    {
        SetSelectedValue(editModel, editModel.DescriptionByLanguageCode, value);
    }

    public static string SelectedShortDescription(this ShopArticleEditModel editModel)
    {
        return GetSelectedValue(editModel, editModel.ShortDescriptionByLanguageCode);
    }

    public static void SetSelectedShortDescription(this ShopArticleEditModel editModel, string value)
    {
        SetSelectedValue(editModel, editModel.ShortDescriptionByLanguageCode, value);
    }

    /// <summary>
    /// Prices are keyed by language code, not currency code, so two entities with the same language
    /// share one price entry.
    /// </summary>
    public static decimal SelectedPrice(this ShopArticleEditModel editModel)
    {
        return GetSelectedValue(editModel, editModel.PriceByLanguageCode);
    }

    public static void SetSelectedPrice(this ShopArticleEditModel editModel, decimal value)
    {
        SetSelectedValue(editModel, editModel.PriceByLanguageCode, value);
    }

    public static decimal SelectedNonReducedPrice(this ShopArticleEditModel editModel)
    {
        return GetSelectedValue(editModel, editModel.NonReducedPriceByLanguageCode);
    }

    public static void SetSelectedNonReducedPrice(this ShopArticleEditModel editModel, decimal value)
    {
        SetSelectedValue(editModel, editModel.NonReducedPriceByLanguageCode, value);
    }

    public static string SelectedSeoName(this ShopArticleEditModel editModel)
    {
        return GetSelectedValue(editModel, editModel.SeoNameByLanguageCode);
    }

    public static void SetSelectedSeoName(this ShopArticleEditModel editModel, string value)
    {
        SetSelectedValue(editModel, editModel.SeoNameByLanguageCode, value);
    }

    public static string SelectedSeoDescription(this ShopArticleEditModel editModel)
    {
        return GetSelectedValue(editModel, editModel.SeoDescriptionByLanguageCode);
    }

    public static void SetSelectedSeoDescription(this ShopArticleEditModel editModel, string value)
    {
        SetSelectedValue(editModel, editModel.SeoDescriptionByLanguageCode, value);
    }

    /// <summary>
    /// A blank key or a missing entry yields "" instead of throwing, so a language with no entry
    /// reads as empty text.
    /// </summary>
    private static string GetSelectedValue(this ShopArticleEditModel editModel, Dictionary<string, string> values)
    {
        string selectedLanguageCode = editModel.SelectedLanguageCode();

        if (string.IsNullOrWhiteSpace(selectedLanguageCode) || !values.TryGetValue(selectedLanguageCode, out string? value))
        {
            return string.Empty;
        }

        return value;
    }

    private static void SetSelectedValue(this ShopArticleEditModel editModel, Dictionary<string, string> values, string value)
    {
        string selectedLanguageCode = editModel.SelectedLanguageCode();

        if (string.IsNullOrWhiteSpace(selectedLanguageCode))
        {
            return;
        }

        // This adds or overwrites the entry for the selected language, and a null value is stored
        // as "".
        values[selectedLanguageCode] = value ?? string.Empty;
    }

    /// <summary>
    /// A missing entry reads as 0m, which callers cannot tell apart from a stored zero price.
    /// </summary>
    private static decimal GetSelectedValue(this ShopArticleEditModel editModel, Dictionary<string, decimal> values)
    {
        string selectedLanguageCode = editModel.SelectedLanguageCode();

        if (string.IsNullOrWhiteSpace(selectedLanguageCode) || !values.TryGetValue(selectedLanguageCode, out decimal value))
        {
            return 0m;
        }

        return value;
    }

    private static void SetSelectedValue(this ShopArticleEditModel editModel, Dictionary<string, decimal> values, decimal value)
    {
        string selectedLanguageCode = editModel.SelectedLanguageCode();

        // With a blank key, the value is dropped without any signal to the caller.
        if (string.IsNullOrWhiteSpace(selectedLanguageCode))
        {
            return;
        }

        values[selectedLanguageCode] = value;
    }
}
