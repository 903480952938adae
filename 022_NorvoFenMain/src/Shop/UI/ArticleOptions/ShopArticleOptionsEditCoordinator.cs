/*
 * Manages an article's options and their values: it turns them into sorted view models, builds
 * per-language edit models, validates edits and writes them into the models, and saves, deletes or
 * reorders them through the option and value controllers inside ShopStoreHelper.ProtectStore. An
 * edit usually runs Create, then CreateEditModel, then Apply, with ValidateOptionForStore before
 * StoreOption. Values added to an option that has no positive Id stay in memory until StoreOption
 * writes the option together with all its values. Order positions are multiples of
 * OrderPositionStep, and reordering renumbers them from one step upward.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Application;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

// Verantwortlich.
//   - Kapselt Aufbau, Validierung, Speicherung und Löschung von Artikeloptionen
//     inklusive DB-Fortschrittsfenster.
//   - Nimmt Optionen in den Artikel auf und speichert sie anschließend
//     über den ShopArticleOptionController.
//
// Nicht verantwortlich.
//   - Anzeige von Blazor-Dialogen, Grid-Status oder Formularzustand.
//   - VASS-, SOAP-, Import und Mapping-Logik.
//
// Invarianten.
//   - ValidateOption prüft nur die fachliche Kopflogik der Option.
//   - ValidateOptionForStore prüft zusätzlich die finale Speicherungsregel,
//     dass mindestens ein Wert vorhanden ist.
internal sealed class ShopArticleOptionsEditCoordinator
{
    private readonly ShopContext _shopContext;
    /// <summary>
    /// Gap between neighbouring order positions. New items go to the next multiple above the
    /// current maximum, and reordering assigns 1×, 2×, 3× this step.
    /// </summary>
    private const int OrderPositionStep = 100000;

    public ShopArticleOptionsEditCoordinator(ShopContext shopContext)
    {
        _shopContext = shopContext;
    }

    // Liest die gespeicherten Optionen eines Artikels DB-frei als View-Modelle.
    public List<ShopArticleOptionViewModel> LoadOptions(ShopArticleModel article) =>
        article.Options?
            .OrderBy(model => model.OrderPosition)
            .ThenBy(model => model.Id)
            .Select(model => model.ToViewModel(_shopContext))
            .ToList() ?? [];

    // Erstellt ein Vorschau-/Entwurfsmodel.
    //   - Noch nichts wird in die DB geschrieben.
    public ShopArticleOptionModel CreateOption(ShopArticleModel article)
    {
        // The draft is only initialized against the article and given a position after the last
        // option; it is not added to article.Options here.
        ShopArticleOptionModel model = new ShopArticleOptionModel().Initialize(article, _shopContext);
        model.OrderPosition = nextOptionOrderPosition(article);
        return model;
    }

    // Erstellt das gemeinsame UI-Edit-Model für Header und Sprachnamen.
    public ShopArticleOptionEditModel CreateOptionEditModel(ShopArticleOptionModel model)
    {
        List<ShopLegalEntityModel> legalEntities = loadLegalEntities();
        ShopLegalEntityModel defaultLegalEntity = new ShopLegalEntityController(_shopContext).GetDefaultEntity();
        // Keys are the legal entities' language codes, trimmed and upper-cased, with blank codes
        // dropped and duplicates merged case-insensitively, so " de " and "DE" become one key
        // "DE". A language without a name maps to an empty string.
        Dictionary<string, string> nameByLanguageCode = legalEntities
            .Select(entity => normalizeLanguageCode(entity.LanguageCode))
            .Where(code => !string.IsNullOrWhiteSpace(code))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToDictionary(
                code => code,
                code => model.GetLanguage(code, _shopContext).Name ?? string.Empty,
                StringComparer.OrdinalIgnoreCase);

        // The editor starts on the default legal entity returned by the controller.
        return new ShopArticleOptionEditModel
        {
            SelectedLegalEntityId = defaultLegalEntity.Id,
            LegalEntities = legalEntities,
            NameByLanguageCode = nameByLanguageCode
        };
    }

    // Überträgt Nicht-Grid-Eingaben in das Model.
    public void ApplyOptionEditModel(ShopArticleOptionModel model, ShopArticleOptionEditModel editModel)
    {
        // Validation runs before the loop, so a failing check throws with the model's names
        // unchanged. Each name is stored trimmed, and a null entry stays null.
        ValidateOption(editModel);
        foreach (KeyValuePair<string, string> item in editModel.NameByLanguageCode)
        {
            model.GetLanguage(item.Key, _shopContext).Name = item.Value?.Trim();
        }
    }

    // Validiert die fachlich erforderlichen Kopfwerte.
    public void ValidateOption(ShopArticleOptionEditModel editModel)
    {
        // A DefaultName that is null, empty or only whitespace rejects the whole option.
        if (string.IsNullOrWhiteSpace(editModel.DefaultName(_shopContext)))
        {
            throw new ValidationException("Bitte geben Sie einen Namen ein.");
        }
    }

    // Validiert das Model vor dem endgültigen Create am Artikel bzw. vor SQLite.
    //   - Header wird ebenfalls geprüft, da der CRUD-Host ohne Übernehmen-Button direkt speichert.
    public void ValidateOptionForStore(ShopArticleOptionModel model, ShopArticleOptionEditModel editModel)
    {
        ValidateOption(editModel);
        // The property pattern fails both for a null Values list and for an empty one.
        if (model.Values is not { Count: > 0 })
        {
            throw new ValidationException("Bitte geben Sie einen oder mehrere Werte an.");
        }
    }

    // Speichert die komplette Option einschließlich Sprachen und Werten.
    //   - Die Option wird in article.Options aufgenommen und anschließend
    //     mit ShopArticleOptionController gespeichert.
    public void StoreOption(ShopArticleModel article, ShopArticleOptionModel model)
    {
        // The Contains check stops an option that is already in the article's list, such as one
        // being saved again, from being added a second time.
        article.Options ??= [];
        if (!article.Options.Contains(model))
        {
            article.Options.Add(model);
        }

        model.Article = article;
        // An article without an Id gives the option ArticleId 0.
        model.ArticleId = article.Id.GetValueOrDefault();
        ShopStoreHelper.ProtectStore(() =>
        {
            ShopArticleOptionController optionController = new(_shopContext);
            ShopArticleOptionValueController optionValueController = new(_shopContext);
            // The option is stored first, and its languages read model.Id only after that. The
            // second Store then saves the option with those links set.
            optionController.Store(model);
            foreach (ShopArticleOptionLanguageModel language in model.Languages ?? [])
            {
                language.ArticleOption = model;
                language.ArticleOptionId = model.Id.GetValueOrDefault();
            }

            optionController.Store(model);
            // Each value follows the same two-pass pattern: the value takes the option's Id, is
            // stored, its languages take the value's Id, and it is stored again.
            foreach (ShopArticleOptionValueModel value in model.Values ?? [])
            {
                value.ArticleOption = model;
                value.ArticleOptionId = model.Id.GetValueOrDefault();
                optionValueController.Store(value);
                foreach (ShopArticleOptionValueLanguageModel language in value.Languages ?? [])
                {
                    language.ArticleOptionValue = value;
                    language.ArticleOptionValueId = value.Id.GetValueOrDefault();
                }

                optionValueController.Store(value);
            }
        });
    }

    // Löscht genutzte Optionen nicht und löscht nicht genutzte mit allen
    // Abhängigkeiten unter einem gemeinsamen DB-Fortschrittsfenster.
    public ShopArticleOptionsDeleteResult DeleteOptions(
        ShopArticleModel article,
        IEnumerable<ShopArticleOptionViewModel> options)
    {
        ShopArticleOptionController controller = new(_shopContext);
        // The lambda updates these counters, and they are read only after ProtectStore returns.
        int deletedCount = 0;
        int notDeletedCount = 0;

        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (ShopArticleOptionViewModel option in options)
            {
                // An option that is in use is counted as not deleted and stays in article.Options.
                if (controller.IsOptionInUse(option.Model))
                {
                    notDeletedCount++;
                    continue;
                }

                controller.Delete(option.Model, null);
                // The option is removed from the in-memory list only after the controller has
                // deleted it.
                article.Options?.Remove(option.Model);
                deletedCount++;
            }
        });

        return new ShopArticleOptionsDeleteResult(deletedCount, notDeletedCount);
    }

    /// <summary>
    /// Rebuilds article.Options from the given sequence and numbers the positions 100000, 200000,
    /// 300000 and so on. Any option missing from orderedOptions drops out of the in-memory list but
    /// is not deleted.
    /// </summary>
    public void ReorderOptions(ShopArticleModel article, IReadOnlyList<ShopArticleOptionViewModel> orderedOptions)
    {
        article.Options = orderedOptions.Select(option => option.Model).ToList();
        ShopStoreHelper.ProtectStore(() =>
        {
            ShopArticleOptionController optionController = new(_shopContext);
            for (int index = 0; index < orderedOptions.Count; index++)
            {
                ShopArticleOptionModel option = orderedOptions[index].Model;
                option.OrderPosition = (index + 1) * OrderPositionStep;
                optionController.Store(option);
            }
        });
    }

    // Liest die Werte einer Option DB-frei als View-Modelle.
    public List<ShopArticleOptionValueViewModel> LoadValues(ShopArticleOptionModel option, string? languageCode = null) =>
        option.Values?
            .OrderBy(model => model.OrderPosition)
            .ThenBy(model => model.Id)
            .Select(model => model.ToViewModel(_shopContext, languageCode))
            .ToList() ?? [];

    // Erstellt ein DB-freies Vorschau-/Entwurfsmodel.
    public ShopArticleOptionValueModel CreateValue(ShopArticleOptionModel option)
    {
        // A DB-free value draft placed after the option's last value. It is not yet in
        // option.Values.
        ShopArticleOptionValueModel model = new ShopArticleOptionValueModel().Initialize(option, _shopContext);
        model.OrderPosition = nextValueOrderPosition(option);
        return model;
    }

    // Erstellt das gemeinsame UI-Edit-Model zur Rückgabe an den Editor.
    public ShopArticleOptionValueEditModel CreateValueEditModel(ShopArticleOptionValueModel model)
    {
        List<ShopLegalEntityModel> legalEntities = loadLegalEntities();
        ShopLegalEntityModel defaultLegalEntity = new ShopLegalEntityController(_shopContext).GetDefaultEntity();
        // Uses the same key rules as the option edit model, but holds value texts instead of
        // names.
        Dictionary<string, string> valueByLanguageCode = legalEntities
            .Select(entity => normalizeLanguageCode(entity.LanguageCode))
            .Where(code => !string.IsNullOrWhiteSpace(code))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToDictionary(
                code => code,
                code => model.GetLanguage(code, _shopContext).Value ?? string.Empty,
                StringComparer.OrdinalIgnoreCase);

        return new ShopArticleOptionValueEditModel
        {
            SelectedLegalEntityId = defaultLegalEntity.Id,
            LegalEntities = legalEntities,
            ValueByLanguageCode = valueByLanguageCode
        };
    }

    // Überträgt Nicht-Grid-Eingaben in das DB-freie Wert-Model.
    public void ApplyValueEditModel(ShopArticleOptionValueModel model, ShopArticleOptionValueEditModel editModel)
    {
        // A failing validation throws before any value text is written, and each text is stored
        // trimmed.
        ValidateValue(editModel);
        foreach (KeyValuePair<string, string> item in editModel.ValueByLanguageCode)
        {
            model.GetLanguage(item.Key, _shopContext).Value = item.Value?.Trim();
        }
    }

    /// <summary>
    /// Rejects the value when DefaultValue is null, empty or only whitespace.
    /// </summary>
    public void ValidateValue(ShopArticleOptionValueEditModel editModel)
    {
        if (string.IsNullOrWhiteSpace(editModel.DefaultValue(_shopContext)))
        {
            throw new ValidationException("Bitte geben Sie einen Wert ein.");
        }
    }

    // Speichert einen einzelnen Wert, falls die Option bereits existiert.
    public void StoreValue(ShopArticleOptionModel option, ShopArticleOptionValueModel model)
    {
        // The value always joins the in-memory list, once, whether or not it can be saved yet.
        option.Values ??= [];
        if (!option.Values.Contains(model))
        {
            option.Values.Add(model);
        }

        model.ArticleOption = option;
        model.ArticleOptionId = option.Id.GetValueOrDefault();
        // An option without a positive Id has not been saved, so the value is kept only in memory
        // with ArticleOptionId 0 until StoreOption writes it.
        if (option.Id.GetValueOrDefault() <= 0)
        {
            return;
        }

        ShopStoreHelper.ProtectStore(() =>
        {
            ShopArticleOptionValueController valueController = new(_shopContext);
            // This is the same two-pass store as in StoreOption, so that the language rows take
            // the value's Id read after the first Store.
            valueController.Store(model);
            foreach (ShopArticleOptionValueLanguageModel language in model.Languages ?? [])
            {
                language.ArticleOptionValue = model;
                language.ArticleOptionValueId = model.Id.GetValueOrDefault();
            }

            valueController.Store(model);
        });
    }

    // Löscht Werte mit allen Abhängigkeiten und überspringt genutzte Werte.
    public ShopArticleOptionsDeleteResult DeleteValues(
        ShopArticleOptionModel option,
        IEnumerable<ShopArticleOptionValueViewModel> values)
    {
        ShopArticleOptionValueController controller = new(_shopContext);
        int deletedCount = 0;
        int notDeletedCount = 0;

        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (ShopArticleOptionValueViewModel value in values)
            {
                // A value that is in use is skipped, counted as not deleted, and stays in
                // option.Values.
                if (controller.IsOptionValueInUse(value.Model))
                {
                    notDeletedCount++;
                    continue;
                }

                // A draft without a positive Id has nothing to delete in the database and is only
                // removed from the list. It still counts as deleted.
                if (value.Model.Id.GetValueOrDefault() > 0)
                {
                    controller.Delete(value.Model, null);
                }

                option.Values?.Remove(value.Model);
                deletedCount++;
            }
        });

        return new ShopArticleOptionsDeleteResult(deletedCount, notDeletedCount);
    }

    /// <summary>
    /// Replaces option.Values with the given order and renumbers the positions in steps of 100000.
    /// The values are stored only when the option already has a positive Id. Otherwise the new
    /// positions stay in memory until StoreOption.
    /// </summary>
    public void ReorderValues(ShopArticleOptionModel option, IReadOnlyList<ShopArticleOptionValueViewModel> orderedValues)
    {
        option.Values = orderedValues.Select(value => value.Model).ToList();
        ShopStoreHelper.ProtectStore(() =>
        {
            ShopArticleOptionValueController valueController = new(_shopContext);
            for (int index = 0; index < orderedValues.Count; index++)
            {
                ShopArticleOptionValueModel value = orderedValues[index].Model;
                value.OrderPosition = (index + 1) * OrderPositionStep;
                if (option.Id.GetValueOrDefault() > 0)
                {
                    // Before storing, the value is linked to the option again so that its
                    // ArticleOptionId matches the saved option.
                    value.ArticleOption = option;
                    value.ArticleOptionId = option.Id.GetValueOrDefault();
                    valueController.Store(value);
                }
            }
        });
    }

    private List<ShopLegalEntityModel> loadLegalEntities()
    {
        ShopLegalEntityController controller = new(_shopContext);
        // Sorted by name and then by language code, so the editor lists the legal entities in the
        // same order each time.
        return controller.GetAll()
            .OrderBy(entity => entity.Name)
            .ThenBy(entity => entity.LanguageCode)
            .ToList();
    }

    /// <summary>
    /// Integer division rounds the maximum down to a whole step before one step is added. A maximum
    /// of 250000 gives 2×100000+100000 = 300000, a maximum of 300000 gives 400000, and no options
    /// or a null list give 100000.
    /// </summary>
    private static int nextOptionOrderPosition(ShopArticleModel article) =>
        (article.Options?.Select(option => option.OrderPosition).DefaultIfEmpty(0).Max() ?? 0)
        / OrderPositionStep * OrderPositionStep + OrderPositionStep;

    private static int nextValueOrderPosition(ShopArticleOptionModel option) =>
        (option.Values?.Select(value => value.OrderPosition).DefaultIfEmpty(0).Max() ?? 0)
        / OrderPositionStep * OrderPositionStep + OrderPositionStep;

    /// <summary>
    /// A null code becomes an empty string, which the edit-model builders then filter out as blank.
    /// </summary>
    private static string normalizeLanguageCode(string? languageCode) => languageCode?.Trim().ToUpperInvariant() ?? string.Empty;
}
