/*
 * Turns a shop article variant into an editable form model, then validates the edited values and
 * writes them back. CreateEditModel loads the legal entities and derives a distinct, upper-cased
 * set of language codes. Those codes key the per-language guarantee rows and price dictionaries,
 * and the method also builds one option choice row per article option. ApplyEditModel calls
 * Validate before it writes anything, then copies trimmed and normalized values back, stores a
 * freshly computed Grundpreis result and rebuilds the option value list. The ShopContext given to
 * the constructor is passed to every GetLanguage call and supplies the asset manager for image
 * lookups.
 */
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.Shop.UI.ArticleVariants;

internal sealed class ShopArticleVariantEditCoordinator
{
    /// <summary>
    /// Set once in the constructor and shared by the legal entity controller, all language lookups
    /// and the image asset lookup.
    /// </summary>
    private           ShopContext  mrShopContext;

    public ShopArticleVariantEditCoordinator(ShopContext shopContext)
    {
        this.mrShopContext = shopContext;
    }

    public ShopArticleVariantEditModel CreateEditModel(ShopArticleVariantModel model)
    {
        ShopLegalEntityController shopLegalEntityController;
        List<ShopLegalEntityModel> lstLegalEntities;
        ShopLegalEntityModel defaultLegalEntity;
        List<string> lstLanguageCodes;

        shopLegalEntityController = new ShopLegalEntityController(this.mrShopContext);
        // Entities are ordered by name, then language code, so the selectable entity list has a
        // stable order.
        lstLegalEntities = shopLegalEntityController.GetAll().OrderBy(entity => entity.Name).ThenBy(entity => entity.LanguageCode).ToList();
        defaultLegalEntity = shopLegalEntityController.GetDefaultEntity();
        // Codes are trimmed and upper-cased, blank ones dropped and duplicates removed ignoring
        // case; for example " de", "DE" and "" give the single code "DE". These codes become the
        // keys of the guarantee and price dictionaries.
        lstLanguageCodes = lstLegalEntities.Select(entity => normalizeLanguageCode(entity.LanguageCode)).Where(code => !string.IsNullOrWhiteSpace(code)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        // When no entity yields a usable code, the default entity's normalized code is used, so
        // the dictionaries still get one key.
        if (lstLanguageCodes.Count <= 0)
        {
            lstLanguageCodes.Add(normalizeLanguageCode(defaultLegalEntity.LanguageCode));
        }

        // Nullable Grundpreis fields fall back to false and 0, and a missing guarantee language
        // code falls back to "de".
        ShopArticleVariantEditModel result = new()
        {
            Number = model.Number,
            Ean = model.Ean,
            Weight = model.Weight,
            ImageOid = model.ImageOid,
            GaranMode = model.GaranMode,
            GaranLabelFileOid = model.GaranLabelFileOid,
            GaranTermsFileOid = model.GaranTermsFileOid,
            GaranTermsUrl = model.GaranTermsUrl,
            GaranLanguageCode = model.GaranLanguageCode ?? "de",
            GaranByLanguageCode = lstLanguageCodes.ToDictionary(code => code, code =>
            {
                // Looks up the variant's language entry ignoring case. Without one, the row takes
                // its mode from DefaultVariantGaranMode and leaves every other field null.
                ShopArticleVariantLanguageModel language = model.Languages?.FirstOrDefault(l => string.Equals(l.LanguageCode, code, StringComparison.OrdinalIgnoreCase));
                return new ShopLocalizedGaranEditRow
                {
                    Mode = language?.LocalizedGaranMode ?? ShopGuaranteeDocuments.DefaultVariantGaranMode(model),
                    LabelFileOid = language?.LocalizedGaranLabelFileOid,
                    TermsFileOid = language?.LocalizedGaranTermsFileOid,
                    TermsUrl = language?.LocalizedGaranTermsUrl,
                    LanguageCode = language?.LocalizedGaranLanguageCode,
                    AlternativeText = language?.LocalizedGaranAlternativeText
                };
            }, StringComparer.OrdinalIgnoreCase),
            UseGrundpreis = model.UseGrundpreis ?? false,
            GrundpreisMasseinheitValue = model.GrundpreisMasseinheitValue ?? 0m,
            GrundpreisMasseinheitUnit = model.GrundpreisMasseinheitUnit,
            GrundpreisBasiseinheitValue = model.GrundpreisBasiseinheitValue ?? 0m,
            GrundpreisBasiseinheitUnit = model.GrundpreisBasiseinheitUnit,
            SelectedLegalEntityId = defaultLegalEntity.Id,
            LegalEntities = lstLegalEntities,
            OptionRows = this.createOptionRows(model, defaultLegalEntity.LanguageCode),
            PriceByLanguageCode = this.createDecimalDictionary(model, lstLanguageCodes, language => language.Price),
            NonReducedPriceByLanguageCode = this.createDecimalDictionary(model, lstLanguageCodes, language => language.NonReducedPrice)
        };
        return result;
    }

    public void ApplyEditModel(ShopArticleVariantModel model, ShopArticleVariantEditModel editModel)
    {
        // Validate throws before any assignment, so a ValidationException leaves the variant model
        // untouched.
        this.Validate(editModel);

        model.Number = editModel.Number?.Trim();
        model.Ean = editModel.Ean?.Trim();
        model.Weight = editModel.Weight;
        model.ImageOid = this.normalizeImageOid(editModel.ImageOid);
        // Each guarantee row is written to the variant's language entry for its code, with file
        // oids normalized and text fields trimmed.
        foreach ((string code, ShopLocalizedGaranEditRow row) in editModel.GaranByLanguageCode)
        {
            ShopArticleVariantLanguageModel language = model.GetLanguage(code, this.mrShopContext);
            language.LocalizedGaranMode = row.Mode;
            language.LocalizedGaranLabelFileOid = ShopGuaranteeDocuments.NormalizeFileOid(row.LabelFileOid);
            language.LocalizedGaranTermsFileOid = ShopGuaranteeDocuments.NormalizeFileOid(row.TermsFileOid);
            language.LocalizedGaranTermsUrl = row.TermsUrl?.Trim();
            language.LocalizedGaranLanguageCode = row.LanguageCode?.Trim();
            language.LocalizedGaranAlternativeText = row.AlternativeText?.Trim();
        }
        model.UseGrundpreis = editModel.UseGrundpreis;
        model.GrundpreisMasseinheitValue = editModel.GrundpreisMasseinheitValue;
        model.GrundpreisMasseinheitUnit = editModel.GrundpreisMasseinheitUnit;
        model.GrundpreisBasiseinheitValue = editModel.GrundpreisBasiseinheitValue;
        model.GrundpreisBasiseinheitUnit = editModel.GrundpreisBasiseinheitUnit;
        // The computed result is stored whenever all four inputs allow it, even if UseGrundpreis
        // is false. Otherwise both values become 0 and both units null.
        ShopCalculatedGrundpreis? grundpreis = this.CalculateGrundpreis(editModel);
        model.LatestCalculationResultValue1 = grundpreis?.Value1 ?? 0m;
        model.LatestCalculationResultUnit1 = grundpreis?.Unit1;
        model.LatestCalculationResultValue2 = grundpreis?.Value2 ?? 0m;
        model.LatestCalculationResultUnit2 = grundpreis?.Unit2;
        // The list is created if missing, then emptied. It is refilled only from rows whose
        // selected id matches one of their choices, so rows without choices or without a selection
        // add nothing.
        model.OptionValues ??= [];
        model.OptionValues.Clear();

        foreach (ShopArticleVariantOptionEditRow row in editModel.OptionRows)
        {
            ShopArticleVariantOptionValueChoice? choice = row.Values.FirstOrDefault(value => value.Id == row.SelectedValueId);
            if (choice != null)
            {
                model.OptionValues.Add(choice.Model);
            }
        }

        // Prices are written per code after validation has checked every value against the money
        // limits.
        foreach ((string code, decimal value) in editModel.PriceByLanguageCode)
        {
            model.GetLanguage(code, this.mrShopContext).Price = value;
        }

        foreach ((string code, decimal value) in editModel.NonReducedPriceByLanguageCode)
        {
            model.GetLanguage(code, this.mrShopContext).NonReducedPrice = value;
        }
    }

    public void Validate(ShopArticleVariantEditModel editModel)
    {
        // Guarantee rows are checked first, so their errors take precedence over the number,
        // option and price messages below.
        foreach (ShopLocalizedGaranEditRow row in editModel.GaranByLanguageCode.Values)
        {
            ShopGuaranteeDocuments.ValidateLocalizedMode(row.Mode, true);
            // Rows in mode 2 additionally pass their label file, terms file, terms URL and
            // language code to ValidateDraftSet.
            if (row.Mode == 2)
            {
                ShopGuaranteeDocuments.ValidateDraftSet(row.LabelFileOid, row.TermsFileOid, row.TermsUrl, row.LanguageCode);
            }
        }
        if (string.IsNullOrWhiteSpace(editModel.Number))
        {
            throw new ValidationException("Bitte geben Sie eine Artikelnummer ein.");
        }

        // An option row with no choices passes; a row that has choices but no selected id fails.
        if (editModel.OptionRows.Any(row => row.Values.Count > 0 && !row.SelectedValueId.HasValue))
        {
            throw new ValidationException("Bitte wählen Sie für jede Option einen Wert aus.");
        }

        // Both price dictionaries are checked, and a single invalid value in either one rejects
        // the whole edit.
        if (editModel.PriceByLanguageCode.Values.Any(value  => !ShopNumericInputLimits.IsValidMoneyValue(value)) || 
            editModel.NonReducedPriceByLanguageCode.Values.Any(value => !ShopNumericInputLimits.IsValidMoneyValue(value)))
        {
            throw new ValidationException("Bitte geben Sie einen Preis zwischen 0 und 999.999.999.999 ein.");
        }

        if (!ShopNumericInputLimits.IsValidMeasurementValue(editModel.Weight))
        {
            throw new ValidationException("Bitte geben Sie ein Gewicht zwischen 0 und 999.999.999.999 kg ein.");
        }

        // The measurement limits apply to both Grundpreis values even when UseGrundpreis is off.
        if (!(ShopNumericInputLimits.IsValidMeasurementValue(editModel.GrundpreisMasseinheitValue)) ||
            !ShopNumericInputLimits.IsValidMeasurementValue(editModel.GrundpreisBasiseinheitValue))
        {
            throw new ValidationException("Bitte geben Sie Grundpreiswerte zwischen 0 und 999.999.999.999 ein.");
        }

        // Complete, positive Grundpreis inputs are required only when UseGrundpreis is set;
        // otherwise zeros and blank units pass.
        if (editModel.UseGrundpreis && !this.CanCalculateGrundpreis(editModel))
        {
            throw new ValidationException("Bitte geben Sie gültige Werte für den Grundpreis ein.");
        }
    }

    public ShopCalculatedGrundpreis? CalculateGrundpreis(ShopArticleVariantEditModel editModel)
    {
        // Returns null instead of calling the calculator when any input is missing, for example a
        // Masseinheit value of 0 or a blank unit.
        if (!this.CanCalculateGrundpreis(editModel))
        {
            return null;
        }

        // Price and currency come from the edit model's selection helpers; the measurement values
        // and units are passed through unchanged.
        return ShopGrundpreisCalculator.CalculateGrundpreis(editModel.SelectedPrice(), editModel.SelectedCurrencyCode(),
                                                            editModel.GrundpreisMasseinheitValue, editModel.GrundpreisMasseinheitUnit, 
                                                            editModel.GrundpreisBasiseinheitValue, editModel.GrundpreisBasiseinheitUnit);
    }

    public bool CanCalculateGrundpreis(ShopArticleVariantEditModel editModel)
    {
        // All four conditions must hold: both values strictly greater than 0 and both units
        // non-blank.
        return editModel.GrundpreisMasseinheitValue > 0m &&
               !string.IsNullOrWhiteSpace(editModel.GrundpreisMasseinheitUnit) &&
               editModel.GrundpreisBasiseinheitValue > 0m &&
               !string.IsNullOrWhiteSpace(editModel.GrundpreisBasiseinheitUnit);
    }

    private List<ShopArticleVariantOptionEditRow> createOptionRows(ShopArticleVariantModel model, string defaultLanguageCode)
    {
        // Variants without an article or without options get no rows, so Validate and
        // ApplyEditModel impose no option constraints on them.
        List<ShopArticleOptionModel>? options = model.Article?.Options;
        if (options == null || options.Count <= 0)
        {
            return [];
        }

        // Options are ordered by position, then by their name in the default entity's language
        // code, which is passed in as stored, not normalized.
        List<ShopArticleOptionModel> sortedOptions = options.OrderBy(option => option.OrderPosition).ThenBy(option => option.GetLanguage(defaultLanguageCode, this.mrShopContext).Name).ToList();
        return sortedOptions.Select(option =>
        {
            // A missing option id becomes 0, and it is matched against ArticleOptionId below.
            int optionId = option.Id ?? 0;
            // Choices are ordered by position, then id. A null Values list yields an empty choice
            // list, and a missing value name becomes an empty string.
            List<ShopArticleVariantOptionValueChoice> values = option.Values?.OrderBy(value => value.OrderPosition)
                                                                                     .ThenBy(value => value.Id ?? 0)
                                                                                     .Select(value => new ShopArticleVariantOptionValueChoice
            {
                Id = value.Id ?? 0,
                Name = value.GetLanguage(defaultLanguageCode, this.mrShopContext).Value ?? string.Empty,
                Model = value
            })
                                                                                     .ToList() ?? [];
            // The variant's existing value for this option is preselected; if there is none, the
            // first choice is preselected. SelectedValueId stays null only when the option has no
            // choices.
            ShopArticleOptionValueModel? selectedValue = model.OptionValues?.FirstOrDefault(value => value.ArticleOptionId == optionId);

            return new ShopArticleVariantOptionEditRow
            {
                OptionId = optionId,
                Name = option.GetLanguage(defaultLanguageCode, this.mrShopContext).Name ?? "Option",
                Values = values,
                SelectedValueId = selectedValue?.Id ?? values.FirstOrDefault()?.Id
            };
        }).ToList();
    }

    private Dictionary<string, decimal> createDecimalDictionary(ShopArticleVariantModel model, IEnumerable<string> languageCodes, Func<ShopArticleVariantLanguageModel, decimal> valueSelector)
    {
        // Keys are compared ignoring case, matching GaranByLanguageCode. Each value is read
        // through GetLanguage for that code.
        return languageCodes.ToDictionary(code => code, code => valueSelector(model.GetLanguage(code, this.mrShopContext)), StringComparer.OrdinalIgnoreCase);
    }

    private static string normalizeLanguageCode(string? languageCode)
    {
        // Null becomes an empty string, and " de " becomes "DE".
        return languageCode?.Trim().ToUpperInvariant() ?? string.Empty;
    }

    private string? normalizeImageOid(string? value)
    {
        // Blank input clears the variant's image.
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        string normalizedValue = value.Trim();
        // The trimmed text is classified, and the number or id part is returned through the out
        // parameter.
        ObjectType objectType = WebHelper.DetectObjectType(normalizedValue, out string? objectNumberOrId);
        // For full or short OIDs, an asset found through the lazy lookup is replaced by its object
        // ID string. If no asset is found, a short OID is rebuilt from the extracted part, or from
        // the whole text, and a full OID is kept as typed. Every other form is returned trimmed.
        return objectType switch
        {
            ObjectType.ObjectOID or ObjectType.ObjectShortOID => (this.mrShopContext.Project.AssetManager.GetImageAssetByObjectIDLazy(normalizedValue) is { } asset
                ? WebHelper.BuildObjectIDString(asset)
                : null)
                ?? (objectType == ObjectType.ObjectShortOID
                    ? WebHelper.BuildObjectIDString(objectNumberOrId ?? normalizedValue, ObjectType.ObjectShortOID)
                    : normalizedValue),
            _ => normalizedValue
        };
    }
}
