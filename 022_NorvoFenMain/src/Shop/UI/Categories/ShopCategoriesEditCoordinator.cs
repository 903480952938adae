/*
 * Builds a per-language edit model for a shop category, validates it and writes it back, then
 * stores the category. CreateEditModel gathers language codes from all legal entities, or from the
 * default entity when none yield one, and copies each language's name, description and SEO fields
 * into case-insensitive dictionaries. ApplyEditModel validates first, then writes the active flag,
 * a normalized image ID and every dictionary entry back onto the category's language entries.
 * Store persists the category through a controller. All steps share one ShopContext, and the
 * expected order is CreateEditModel, then editing, then ApplyEditModel, then Store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.Shop.UI.Categories;

internal sealed class ShopCategoriesEditCoordinator
{
    /// <summary>
    /// Passed to every controller and to every GetLanguage call, so reads and writes go through the
    /// same context.
    /// </summary>
    private ShopContext _shopContext;

    public ShopCategoriesEditCoordinator(ShopContext shopContext)
    {
        _shopContext = shopContext;
    }

    /// <summary>
    /// When no parentId is given, 0 is passed to Initialize.
    /// </summary>
    public ShopCategoryModel Create(int parentId = 0)
    {
        return new ShopCategoryModel().Initialize(_shopContext, parentId);
    }

    public ShopCategoryEditModel CreateEditModel(ShopCategoryModel model)
    {
        var shopLegalEntityController = new ShopLegalEntityController(_shopContext);
        // Sorting by name and then by language code gives the entity list a fixed display order.
        var legalEntities = shopLegalEntityController.GetAll()
            .OrderBy(entity => entity.Name)
            .ThenBy(entity => entity.LanguageCode)
            .ToList();
        var defaultLegalEntity = shopLegalEntityController.GetDefaultEntity();
        // Codes are trimmed, upper-cased and de-duplicated ignoring case, and blank codes are
        // dropped, so " de", "DE" and "fr" become "DE" and "FR".
        var languageCodes = legalEntities
            .Select(entity => normalizeLanguageCode(entity.LanguageCode))
            .Where(code => !string.IsNullOrWhiteSpace(code))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();
        // The fallback guarantees that every dictionary gets at least one key, even when no entity
        // has a usable code.
        if(languageCodes.Count == 0)
        {
            languageCodes.Add(normalizeLanguageCode(defaultLegalEntity.LanguageCode));
        }

        // The selected legal entity starts as the default entity.
        return new ShopCategoryEditModel
        {
            IsActive = model.IsActive,
            ImageOid = model.ImageOid,
            SelectedLegalEntityId = defaultLegalEntity.Id,
            LegalEntities = legalEntities,
            NameByLanguageCode = createLanguageDictionary(model, languageCodes, language => language.Name),
            DescriptionByLanguageCode = createLanguageDictionary(model, languageCodes, language => language.Description),
            SeoNameByLanguageCode = createLanguageDictionary(model, languageCodes, language => language.SeoName),
            SeoDescriptionByLanguageCode = createLanguageDictionary(model, languageCodes, language => language.SeoDescription),
        };
    }

    public void ApplyEditModel(ShopCategoryModel model, ShopCategoryEditModel editModel)
    {
        // Validation runs before any assignment, so an invalid edit model throws and leaves the
        // category unchanged.
        Validate(editModel);

        model.IsActive = editModel.IsActive;
        model.ImageOid = normalizeImageOid(editModel.ImageOid);

        foreach(var entry in editModel.NameByLanguageCode)
        {
            // Names and SEO names are trimmed, while descriptions are stored exactly as entered.
            model.GetLanguage(entry.Key, _shopContext).Name = entry.Value?.Trim();
        }

        foreach(var entry in editModel.DescriptionByLanguageCode)
        {
            model.GetLanguage(entry.Key, _shopContext).Description = entry.Value;
        }

        foreach(var entry in editModel.SeoNameByLanguageCode)
        {
            model.GetLanguage(entry.Key, _shopContext).SeoName = entry.Value?.Trim();
        }

        foreach(var entry in editModel.SeoDescriptionByLanguageCode)
        {
            model.GetLanguage(entry.Key, _shopContext).SeoDescription = entry.Value;
        }
    }

    public void Validate(ShopCategoryEditModel editModel)
    {
        // Throws a ValidationException when the name for the current selection is null, empty or
        // whitespace.
        if(string.IsNullOrWhiteSpace(editModel.SelectedName()))
        {
            throw new ValidationException("Bitte geben Sie einen Namen ein.");
        }
    }

    public void Store(ShopCategoryModel model)
    {
        // The controller is created and called inside the delegate, so both steps run under
        // ShopStoreHelper.ProtectStore.
        ShopStoreHelper.ProtectStore(() =>
        {
            var controller = new ShopCategoryController(_shopContext);
            controller.Store(model);
        });
    }

    private Dictionary<string, string> createLanguageDictionary(
        ShopCategoryModel model,
        IEnumerable<string> languageCodes,
        Func<ShopCategoryLanguageModel, string> valueSelector
    )
    {
        // The keys are already distinct ignoring case, so ToDictionary cannot hit a duplicate key.
        // Null field values become empty strings, so edit fields never hold null.
        return languageCodes.ToDictionary(
            code => code,
            code => valueSelector(model.GetLanguage(code, _shopContext)) ?? string.Empty,
            StringComparer.OrdinalIgnoreCase
        );
    }

    private static string normalizeLanguageCode(string languageCode)
    {
        // A null code yields an empty string, and " de " yields "DE".
        return languageCode?.Trim().ToUpperInvariant() ?? string.Empty;
    }

    private string normalizeImageOid(string value)
    {
        // A blank value clears the image.
        if(string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        var oid = value.Trim();
        var objectType = WebHelper.DetectObjectType(oid, out var objectId);
        switch(objectType)
        {
            case ObjectType.ImageAsset:
            case ObjectType.LegacyImageAsset:
                // For image asset types, the ID string is rebuilt from the asset that the manager
                // finds.
                var image = _shopContext.Project.AssetManager.GetImageAssetByObjectIDLazy(oid);
                var result = image != null
                    ? WebHelper.BuildObjectIDString(image)
                    : null;
                if(result == null)
                {
                    // If a non-legacy ID finds no asset, the trimmed input is kept as is.
                    if(objectType != ObjectType.LegacyImageAsset)
                    {
                        return oid;
                    }

                    // If a legacy ID finds no asset, it is rebuilt as a legacy ID from the parsed
                    // object ID, or from the whole input when the parsed ID is null.
                    result = WebHelper.BuildObjectIDString(objectId ?? oid, ObjectType.LegacyImageAsset);
                }

                return result;
            default:
                // Any other object type is returned trimmed but otherwise unchanged.
                return oid;
        }
    }
}
