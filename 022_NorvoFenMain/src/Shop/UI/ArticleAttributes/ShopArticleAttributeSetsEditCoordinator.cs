/*
 * Loads, creates, edits, validates, stores and deletes attribute sets and their attributes for one
 * ShopContext, translating between persisted models and edit models. An attribute edit follows
 * this order: CreateAttribute, then CreateAttributeEditModel, then user edits, then
 * ApplyAttributeEditModel, which validates and copies values back, then StoreAttribute.
 * StoreAttribute and DeleteAttributes also update the set's in-memory ArticleAttributes list,
 * which LoadAttributes and CreateAttribute read. Every store and delete runs inside
 * ShopStoreHelper.ProtectStore.
 */
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes;

/// <summary>
/// Hält alle Persistenz- und Aufbereitungslogik der Attribut-Verwaltung
/// zusammen, damit der UI-Code in ShopArticleAttributeSetsComponent.razor.cs
/// nur noch Komponentenzustand, Dialoge und View-Model-Operationen kennt.
/// </summary>
internal sealed class ShopArticleAttributeSetsEditCoordinator
{
    /// <summary>
    /// Every controller this class creates is given this same context.
    /// </summary>
    private readonly ShopContext  shopContext;

    public ShopArticleAttributeSetsEditCoordinator(ShopContext shopContext)
    {
        this.shopContext = shopContext;
    }

    public List<ShopArticleAttributeSetViewModel> LoadSets()
    {
        // Each call creates a fresh controller and maps every stored set to a view model.
        var controller = new ShopArticleAttributeSetController(shopContext);
        return controller.GetAll()
            .Select(model => model.ToViewModel(shopContext))
            .ToList();
    }

    public ShopArticleAttributeSetModel CreateSet()
    {
        return new ShopArticleAttributeSetModel().Initialize(shopContext);
    }

    public ShopArticleAttributeSetEditModel CreateSetEditModel(ShopArticleAttributeSetModel model)
    {
        return new ShopArticleAttributeSetEditModel
        {
            Name = model.Name ?? string.Empty
        };
    }

    public void ApplySetEditModel(ShopArticleAttributeSetModel model, ShopArticleAttributeSetEditModel editModel)
    {
        // Trims the name. A null edit name leaves the model name null.
        model.Name = editModel.Name?.Trim();
    }

    public void StoreSet(ShopArticleAttributeSetModel model)
    {
        ShopStoreHelper.ProtectStore(() =>
        {
            var controller = new ShopArticleAttributeSetController(shopContext);
            controller.Store(model);
        });
    }

    public void DeleteSets(IEnumerable<ShopArticleAttributeSetViewModel> sets)
    {
        var controller = new ShopArticleAttributeSetController(shopContext);
        // All deletes run one after another inside a single ProtectStore call.
        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (var set in sets)
            {
                controller.Delete(set.Model);
            }
        });
    }

    public List<ShopArticleAttributeViewModel> LoadAttributes(ShopArticleAttributeSetModel set)
    {
        // Orders by OrderPosition, with Id breaking ties. A set with a null attribute list yields
        // an empty list.
        return set.ArticleAttributes?
            .OrderBy(model => model.OrderPosition)
            .ThenBy(model => model.Id)
            .Select(model => model.ToViewModel(shopContext))
            .ToList() ?? new List<ShopArticleAttributeViewModel>();
    }

    public ShopArticleAttributeModel CreateAttribute(ShopArticleAttributeSetModel set)
    {
        // A set whose Id is null or not positive is stored first, so the attribute is always
        // initialized against a stored set.
        if ((set.Id ?? 0) <= 0)
        {
            StoreSet(set);
        }

        var attribute = new ShopArticleAttributeModel().Initialize(set, shopContext);
        // The next position is one past the highest existing position: positions 1 and 3 give 4,
        // and an empty or null list gives 1. The new attribute is not added to the set here;
        // StoreAttribute adds it.
        attribute.OrderPosition = (set.ArticleAttributes?.Select(attribute => attribute.OrderPosition).DefaultIfEmpty(0).Max() ?? 0) + 1;
        return attribute;
    }

    public ShopArticleAttributeEditModel CreateAttributeEditModel(ShopArticleAttributeModel model)
    {
        // Legal entities are sorted by name, then language code. The default entity's Id becomes
        // the initial selection, so SelectedLanguageCode starts from that entity.
        var legalEntities = new ShopLegalEntityController(shopContext).GetAll()
            .OrderBy(entity => entity.Name)
            .ThenBy(entity => entity.LanguageCode)
            .ToList();
        var defaultLegalEntity = new ShopLegalEntityController(shopContext).GetDefaultEntity();

        // Keys are normalized, distinct and compared case-insensitively, so entities with "de" and
        // "DE" share one "DE" entry. Entities without a language code get no entry.
        var nameByLanguageCode = legalEntities
            .Select(entity => normalizeLanguageCode(entity.LanguageCode))
            .Where(code => !string.IsNullOrWhiteSpace(code))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToDictionary(
                code => code,
                code => model.GetLanguage(code, shopContext).Name ?? string.Empty,
                StringComparer.OrdinalIgnoreCase);

        var selectListValuesByLanguageCode = legalEntities
            .Select(entity => normalizeLanguageCode(entity.LanguageCode))
            .Where(code => !string.IsNullOrWhiteSpace(code))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToDictionary(
                code => code,
                code => model.GetLanguage(code, shopContext).SelectListValues ?? string.Empty,
                StringComparer.OrdinalIgnoreCase);

        return new ShopArticleAttributeEditModel
        {
            Type = model.Type,
            TextMultiLineRowCount = model.TextMultiLineRowCount > 0 ? model.TextMultiLineRowCount : 4,
            NumericMinValue = model.NumericMinValue,
            NumericMaxValue = model.NumericMaxValue,
            NumericAllowFloat = model.NumericAllowFloat,
            SelectAllowOwnValues = model.SelectAllowOwnValues,
            SelectShowEmpty = model.SelectShowEmpty,
            SelectedLegalEntityId = defaultLegalEntity.Id,
            LegalEntities = legalEntities,
            NameByLanguageCode = nameByLanguageCode,
            SelectListValuesByLanguageCode = selectListValuesByLanguageCode
        };
    }

    public void ApplyAttributeEditModel(ShopArticleAttributeModel model, ShopArticleAttributeEditModel editModel)
    {
        // Validation runs before anything is copied, so an invalid edit leaves the model
        // unchanged.
        ValidateAttribute(editModel);

        model.Type = editModel.Type;
        model.TextMultiLineRowCount = editModel.TextMultiLineRowCount;
        model.NumericMinValue = editModel.NumericMinValue;
        model.NumericMaxValue = editModel.NumericMaxValue;
        model.NumericAllowFloat = editModel.NumericAllowFloat;
        model.SelectAllowOwnValues = editModel.SelectAllowOwnValues;
        model.SelectShowEmpty = editModel.SelectShowEmpty;

        // Every language's name is written back trimmed, but validation checks only the selected
        // language, so other languages may be saved with empty names.
        foreach (var pair in editModel.NameByLanguageCode)
        {
            var language = model.GetLanguage(pair.Key, shopContext);
            language.Name = pair.Value?.Trim();
        }

        foreach (var pair in editModel.SelectListValuesByLanguageCode)
        {
            var language = model.GetLanguage(pair.Key, shopContext);
            language.SelectListValues = pair.Value?.Trim();
        }
    }

    public void ValidateAttribute(ShopArticleAttributeEditModel editModel)
    {
        if (string.IsNullOrWhiteSpace(editModel.SelectedName()))
        {
            throw new ValidationException("Bitte geben Sie einen Namen ein.", null);
        }

        // A Text attribute needs at least two rows.
        if (editModel.Type == ShopArticleAttribute.Text && editModel.TextMultiLineRowCount < 2)
        {
            throw new ValidationException("Bitte geben Sie mindestens zwei Zeilen an.", null);
        }

        // Equal minimum and maximum values are accepted; only a minimum above the maximum fails.
        if (editModel.Type == ShopArticleAttribute.Numeric && editModel.NumericMinValue > editModel.NumericMaxValue)
        {
            throw new ValidationException("Der minimale Wert darf nicht größer als der maximale Wert sein.", null);
        }

        if (editModel.Type == ShopArticleAttribute.SelectList && string.IsNullOrWhiteSpace(editModel.SelectedSelectListValues()))
        {
            throw new ValidationException("Bitte geben Sie Listenwerte ein.", null);
        }
    }

    public void StoreAttribute(ShopArticleAttributeSetModel set, ShopArticleAttributeModel model)
    {
        ShopStoreHelper.ProtectStore(() =>
        {
            var controller = new ShopArticleAttributeController(shopContext);
            controller.Store(model);
        });
        // After storing, the model is added to the in-memory list unless the list already contains
        // it, so repeated stores do not add duplicates.
        set.ArticleAttributes ??= new List<ShopArticleAttributeModel>();
        if (!set.ArticleAttributes.Contains(model))
        {
            set.ArticleAttributes.Add(model);
        }
    }

    public void DeleteAttributes(ShopArticleAttributeSetModel set, IEnumerable<ShopArticleAttributeViewModel> attributes)
    {
        var controller = new ShopArticleAttributeController(shopContext);
        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (var attribute in attributes)
            {
                controller.Delete(attribute.Model);
                // Each deleted attribute is also removed from the set's in-memory list, keeping
                // LoadAttributes and the next CreateAttribute position in step.
                set.ArticleAttributes?.Remove(attribute.Model);
            }
        });
    }

    private static string normalizeLanguageCode(string? languageCode)
    {
        // For example, " de " becomes "DE", and null becomes an empty string, which the callers
        // filter out.
        return languageCode?.Trim().ToUpperInvariant() ?? string.Empty;
    }
}
