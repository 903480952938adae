/*
 * Holds the dialog result, a row wrapper that supplies display text and a search string for each
 * attribute set, and extensions on the attribute edit model. Those extensions resolve one language
 * code from the selected legal entity, then read and write that language's entries in the
 * per-language name and select-list dictionaries.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes;

public sealed class ShopArticleAttributeSetsComponentResult
{
    public bool SavedChanges { get; init; }
}

public sealed class ShopArticleAttributeSetsComponentRow
{
    public ShopArticleAttributeSetsComponentRow(ShopArticleAttributeSetViewModel viewModel)
    {
        ViewModel = viewModel;
    }

    public ShopArticleAttributeSetViewModel ViewModel { get; }

    /// <summary>
    /// Uses the model's hash code when its Id is null, so a row still has a key before the set has
    /// an Id.
    /// </summary>
    public string Key => ViewModel.Model.Id?.ToString() ?? ViewModel.Model.GetHashCode().ToString();

    public string Name => ViewModel.Name ?? string.Empty;

    public string Attributes => getAttributesText();

    public string FilterSearchString => $"{Name} {Attributes}";

    private string getAttributesText()
    {
        var count = ViewModel.Model.ArticleAttributes?.Count ?? 0;
        // A null attribute list counts as 0. For example, 1 gives "1 Attribut", while 0 and 5 give
        // "0 Attribute" and "5 Attribute".
        return count == 1
            ? "1 Attribut"
            : $"{count} Attribute";
    }
}

internal static class ShopArticleAttributeEditModelExtensions
{
    public static string SelectedLanguageCode(this ShopArticleAttributeEditModel editModel)
    {
        // Falls back to the first legal entity when none matches SelectedLegalEntityId.
        var selectedEntity = editModel.LegalEntities.FirstOrDefault(entity => entity.Id == editModel.SelectedLegalEntityId)
            ?? editModel.LegalEntities.FirstOrDefault();

        // The code is trimmed and upper-cased, the same way the coordinator builds the dictionary
        // keys, so " de" becomes "DE". If no entity or language code exists, the first dictionary
        // key is used, and with no keys the result is an empty string.
        return selectedEntity?.LanguageCode?.Trim().ToUpperInvariant()
            ?? editModel.NameByLanguageCode.Keys.FirstOrDefault()
            ?? string.Empty;
    }

    public static string SelectedName(this ShopArticleAttributeEditModel editModel)
    {
        var languageCode = editModel.SelectedLanguageCode();
        // Returns an empty string when no language code resolves or that language has no entry.
        if (string.IsNullOrWhiteSpace(languageCode) || !editModel.NameByLanguageCode.TryGetValue(languageCode, out var name))
        {
            return string.Empty;
        }

        return name;
    }

    public static void SetSelectedName(this ShopArticleAttributeEditModel editModel, string? name)
    {
        var languageCode = editModel.SelectedLanguageCode();
        // Without a resolvable language code the value is dropped silently. A null name is stored
        // as an empty string.
        if (string.IsNullOrWhiteSpace(languageCode))
        {
            return;
        }

        editModel.NameByLanguageCode[languageCode] = name ?? string.Empty;
    }

    public static string SelectedSelectListValues(this ShopArticleAttributeEditModel editModel)
    {
        var languageCode = editModel.SelectedLanguageCode();
        if (string.IsNullOrWhiteSpace(languageCode) || !editModel.SelectListValuesByLanguageCode.TryGetValue(languageCode, out var values))
        {
            return string.Empty;
        }

        return values;
    }

    public static void SetSelectedSelectListValues(this ShopArticleAttributeEditModel editModel, string? value)
    {
        var languageCode = editModel.SelectedLanguageCode();
        if (string.IsNullOrWhiteSpace(languageCode))
        {
            return;
        }

        editModel.SelectListValuesByLanguageCode[languageCode] = value ?? string.Empty;
    }

    public static string SelectedLegalEntityText(this ShopLegalEntityModel model)
    {
        if (!string.IsNullOrWhiteSpace(model.Name))
        {
            // For example, Name "Main", language "de" and currency "EUR" give "Main (de / EUR)".
            // The language code is shown as stored, not upper-cased.
            return $"{model.Name} ({model.LanguageCode} / {model.CurrencyCode})";
        }

        return $"{model.LanguageCode} / {model.CurrencyCode}";
    }
}
