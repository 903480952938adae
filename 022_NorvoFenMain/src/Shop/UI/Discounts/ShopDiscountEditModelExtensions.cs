/*
 * These extension helpers resolve a discount edit model's current currency from its selected legal
 * entity. They then read or write that currency's entry in AmountByCurrencyCode, and they also
 * format a legal entity's display text.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Discounts;

internal static class ShopDiscountEditModelExtensions
{
    public static decimal SelectedAmount(this ShopDiscountEditModel editModel)
    {
        string currencyCode = SelectedCurrencyCode(editModel);
        // Returns 0 when no currency resolves or the dictionary has no entry for it.
        return !string.IsNullOrWhiteSpace(currencyCode) &&
               editModel.AmountByCurrencyCode.TryGetValue(currencyCode, out decimal amount)
            ? amount
            : 0m;
    }

    public static void SetSelectedAmount(this ShopDiscountEditModel editModel, decimal amount)
    {
        string currencyCode = SelectedCurrencyCode(editModel);
        // When no currency can be resolved the call does nothing. A currency not yet present
        // becomes a new key.
        if (string.IsNullOrWhiteSpace(currencyCode))
        {
            return;
        }

        editModel.AmountByCurrencyCode[currencyCode] = amount;
    }

    public static string SelectedCurrencyCode(this ShopDiscountEditModel editModel)
    {
        // If the selected id matches no entity, the first entity is used. If there is no entity or
        // no currency code, the first dictionary key is used, and then the empty string. For
        // example, " eur " becomes "EUR".
        ShopLegalEntityModel? selectedLegalEntity = editModel.LegalEntities.FirstOrDefault(entity =>
            entity.Id == editModel.SelectedLegalEntityId) ?? editModel.LegalEntities.FirstOrDefault();

        return selectedLegalEntity?.CurrencyCode?.Trim().ToUpperInvariant()
               ?? editModel.AmountByCurrencyCode.Keys.FirstOrDefault()
               ?? string.Empty;
    }

    public static string SelectedLegalEntityText(this ShopLegalEntityModel model)
    {
        // With an empty name, language "de" and currency "EUR", the result is "de / EUR".
        return string.IsNullOrWhiteSpace(model.Name)
            ? model.LanguageCode + " / " + model.CurrencyCode
            : $"{model.Name} ({model.LanguageCode} / {model.CurrencyCode})";
    }
}
