/*
 * Lets a category edit form read and write the name, description and SEO texts for one language at
 * a time, each kept in a per-language dictionary on the edit model. Every getter and setter goes
 * through two private helpers that resolve the language code from the selected legal entity on
 * each call, so changing the selected entity id redirects later reads and writes to another
 * dictionary entry. It also builds a display label for a legal entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Categories;

/// <summary>
/// Pomocné metody pro editaci hodnot vybraného jazyka.
/// </summary>
internal static class ShopCategoryEditModelExtensions
{
    /// <summary>
    /// Takes the entity whose Id matches the selection, or else the first entity, then trims and
    /// uppercases its code; for example, " cs " becomes "CS".
    /// </summary>
    public static string SelectedLanguageCode(this ShopCategoryEditModel editModel)
    {
        var selectedEntity = editModel.LegalEntities
            .FirstOrDefault(entity => entity.Id == editModel.SelectedLegalEntityId)
            ?? editModel.LegalEntities.FirstOrDefault();

        var languageCode = selectedEntity?.LanguageCode?.Trim().ToUpperInvariant();

        // Only a null code (no entities, or a null LanguageCode) falls back to the first name key;
        // a whitespace code trims to empty and is returned as is.
        return languageCode ?? editModel.NameByLanguageCode.Keys.FirstOrDefault() ?? string.Empty;
    }

    public static string SelectedName(this ShopCategoryEditModel editModel)
    {
        return editModel.GetSelectedValue(editModel.NameByLanguageCode);
    }

    public static void SetSelectedName(this ShopCategoryEditModel editModel, string value)
    {
        editModel.SetSelectedValue(editModel.NameByLanguageCode, value);
    }

    public static string SelectedDescription(this ShopCategoryEditModel editModel)
    {
        return editModel.GetSelectedValue(editModel.DescriptionByLanguageCode);
    }

    public static void SetSelectedDescription(this ShopCategoryEditModel editModel, string value)
    {
        editModel.SetSelectedValue(editModel.DescriptionByLanguageCode, value);
    }

    public static string SelectedSeoName(this ShopCategoryEditModel editModel)
    {
        return editModel.GetSelectedValue(editModel.SeoNameByLanguageCode);
    }

    public static void SetSelectedSeoName(this ShopCategoryEditModel editModel, string value)
    {
        editModel.SetSelectedValue(editModel.SeoNameByLanguageCode, value);
    }

    public static string SelectedSeoDescription(this ShopCategoryEditModel editModel)
    {
        return editModel.GetSelectedValue(editModel.SeoDescriptionByLanguageCode);
    }

    public static void SetSelectedSeoDescription(this ShopCategoryEditModel editModel, string value)
    {
        editModel.SetSelectedValue(editModel.SeoDescriptionByLanguageCode, value);
    }

    public static string SelectedLegalEntityText(this ShopLegalEntityModel model)
    {
        // Without a name the label is "language / currency"; with one it is "Name (language /
        // currency)".
        return string.IsNullOrWhiteSpace(model.Name)
            ? $"{model.LanguageCode} / {model.CurrencyCode}"
            : $"{model.Name} ({model.LanguageCode} / {model.CurrencyCode})";
    }

    private static string GetSelectedValue(this ShopCategoryEditModel editModel, Dictionary<string, string> values)
    {
        var languageCode = editModel.SelectedLanguageCode();
        // A blank code and a language with no stored text both read as an empty string rather than
        // null.
        return string.IsNullOrWhiteSpace(languageCode) || !values.TryGetValue(languageCode, out var value)
            ? string.Empty
            : value;
    }

    private static void SetSelectedValue(this ShopCategoryEditModel editModel, Dictionary<string, string> values, string value)
    {
        var languageCode = editModel.SelectedLanguageCode();
        // With no usable language the write is dropped silently, so nothing is stored under an
        // empty key.
        if (string.IsNullOrWhiteSpace(languageCode))
        {
            return;
        }

        // Adds or overwrites the entry, storing null as empty so this path never puts null in the
        // dictionary.
        values[languageCode] = value ?? string.Empty;
    }
}
