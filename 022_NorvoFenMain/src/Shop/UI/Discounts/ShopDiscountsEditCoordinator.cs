/*
 * Sits between the discounts UI and the shop controllers and shares one ShopContext with every
 * controller it creates. It loads discounts as view models and creates new discounts. It also
 * turns a discount into an edit model with one amount per distinct currency, and validates and
 * writes edits back. Storing, deleting and toggling run inside ShopStoreHelper.ProtectStore. The
 * usual order is Create or pick a model, then CreateEditModel, then ApplyEditModel after the user
 * edits, then Store. ApplyEditModel validates first, so a ValidationException leaves the model
 * unchanged.
 */
using ZetaShortPaths;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.Discounts;

internal sealed class ShopDiscountsEditCoordinator
{
    /// <summary>
    /// Every controller built here gets this same context.
    /// </summary>
    private readonly ShopContext shopContext;

    public ShopDiscountsEditCoordinator(ShopContext shopContext)
    {
        this.shopContext = shopContext;
    }

    public List<ShopDiscountViewModel> Load()
    {
        return new ShopDiscountController(shopContext).GetAll()
                                                      .Select(model => model.ToViewModel(shopContext))
                                                      .ToList();
    }

    public ShopDiscountModel Create()
    {
        return new ShopDiscountModel().Initialize(shopContext);
    }

    public ShopDiscountEditModel CreateEditModel(ShopDiscountModel model)
    {
        // Sorting by name and then by language code fixes the order of entities the edit model
        // offers.
        List<ShopLegalEntityModel> legalEntities = new ShopLegalEntityController(shopContext).GetAll()
                                                                                             .OrderBy(entity => entity.Name)
                                                                                             .ThenBy(entity => entity.LanguageCode)
                                                                                             .ToList();

        // The default entity is preselected whatever the model holds. If its id is not in the
        // list, SelectedCurrencyCode falls back to the first entity.
        ShopLegalEntityModel defaultLegalEntity = new ShopLegalEntityController(shopContext).GetDefaultEntity();
        // With entities in "eur", "EUR " and "chf", the keys are EUR and CHF. Blank codes are
        // dropped, and the case-insensitive comparer keeps one entry per currency.
        Dictionary<string, decimal> amountByCurrencyCode = legalEntities
            .Select(entity => normalizeCurrencyCode(entity.CurrencyCode))
            .Where(code => !string.IsNullOrWhiteSpace(code))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToDictionary(
                code => code,
                code => getAmount(model, code),
                StringComparer.OrdinalIgnoreCase);

        ShopDiscountEditModel editModel = new ShopDiscountEditModel
        {
            Code = model.Code ?? string.Empty,
            AmountMode = model.AmountMode,
            IsActive = model.IsActive,
            NoEndDate = !model.LimitValidUntil,
            ValidFrom = normalizeDate(model.ValidFrom, DateTime.Now.Date),
            ValidUntil = normalizeDate(model.ValidUntil, DateTime.Now.Date.AddDays(28d)),
            LimitCount = model.LimitCount,
            UsageCount = model.UsageCount < 1 ? 1 : model.UsageCount,
            SelectedLegalEntityId = defaultLegalEntity.Id,
            LegalEntities = legalEntities,
            AmountByCurrencyCode = amountByCurrencyCode,
        };

        return editModel;
    }

    public void ApplyEditModel(ShopDiscountModel model, ShopDiscountEditModel editModel)
    {
        // The model's own id is passed so its current code does not count as a duplicate. Unsaved
        // models with a null id use 0.
        Validate(editModel, model.Id ?? 0);

        model.Code = editModel.Code.Trim();
        model.AmountMode = editModel.AmountMode;
        model.IsActive = editModel.IsActive;
        // The start date is always treated as limited. Only the end date follows the editor's
        // NoEndDate flag.
        model.LimitValidFrom = true;
        model.LimitValidUntil = !editModel.NoEndDate;
        model.ValidFrom = editModel.ValidFrom.Date;
        model.ValidUntil = editModel.ValidUntil.Date;
        model.LimitCount = editModel.LimitCount;
        // The usage count is kept only while the limit is on, otherwise it is stored as 0.
        model.UsageCount = editModel.LimitCount ? editModel.UsageCount : 0;

        foreach (KeyValuePair<string, decimal> amount in editModel.AmountByCurrencyCode)
        {
            // Each currency amount is written through GetLanguage, keyed by the currency code.
            model.GetLanguage(amount.Key, shopContext).Amount = amount.Value;
        }
    }

    /// <summary>
    /// The checks run in order and the first failure throws a ValidationException with the
    /// user-facing message. Only the selected currency's amount is checked, so other currencies may
    /// stay at 0. A percentage of exactly 100 is allowed.
    /// </summary>
    public void Validate(
        ShopDiscountEditModel editModel,
        int ignoreId = 0)
    {
        if (string.IsNullOrWhiteSpace(editModel.Code))
        {
            throw new ValidationException("Bitte geben Sie einen Gutschein-Code ein.");
        }

        if (DiscountCertCodeGenerator.ExistsDiscountCode(editModel.Code.Trim(), shopContext, ignoreId))
        {
            throw new ValidationException("Der Gutschein-Code ist bereits vorhanden.");
        }

        if (editModel.SelectedAmount() <= 0m)
        {
            throw new ValidationException("Bitte geben Sie einen Gutschein-Wert ein.");
        }

        if (editModel.AmountMode == ShopAmountMode.Percentage && editModel.SelectedAmount() > 100m)
        {
            throw new ValidationException("Der prozentuale Gutschein-Wert darf nicht größer als 100 % sein.");
        }

        if (editModel.LimitCount && editModel.UsageCount < 1)
        {
            throw new ValidationException("Bitte geben Sie mindestens eine Verwendung an.");
        }

        // Dates are checked only when an end date applies. The start must be at least one day
        // before the end, so equal dates fail.
        if (!editModel.NoEndDate)
        {
            if (editModel.ValidFrom <= DateTime.MinValue)
            {
                throw new ValidationException("Bitte geben Sie ein gültiges Startdatum ein.");
            }

            if (editModel.ValidUntil <= DateTime.MinValue)
            {
                throw new ValidationException("Bitte geben Sie ein gültiges Enddatum ein.");
            }

            if (editModel.ValidFrom.Date >= editModel.ValidUntil.Date)
            {
                throw new ValidationException("Das Startdatum muss vor dem Enddatum liegen.");
            }
        }
    }

    public void Store(ShopDiscountModel model)
    {
        ShopStoreHelper.ProtectStore(() =>
        {
            new ShopDiscountController(shopContext).Store(model);
        });
    }

    public void Delete(IEnumerable<ShopDiscountViewModel> discounts)
    {
        // All deletions share one controller and run inside a single ProtectStore call.
        ShopDiscountController controller = new ShopDiscountController(shopContext);

        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (ShopDiscountViewModel discount in discounts)
            {
                controller.Delete(discount.Model, null);
            }
        });
    }

    public void ToggleActive(IEnumerable<ShopDiscountViewModel> discounts)
    {
        ShopDiscountController controller = new ShopDiscountController(shopContext);
        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (ShopDiscountViewModel discount in discounts)
            {
                // The in-memory flag is flipped before Store, so if storing fails that model keeps
                // the flipped value.
                discount.Model.IsActive = !discount.Model.IsActive;
                controller.Store(discount.Model);
            }
        });
    }

    private static DateTime normalizeDate(DateTime date, DateTime fallback)
    {
        // DateTime.MinValue or earlier counts as unset and is replaced by the fallback.
        return date <= DateTime.MinValue ? fallback : date.Date;
    }

    private static string normalizeCurrencyCode(string? currencyCode)
    {
        return currencyCode?.Trim().ToUpperInvariant() ?? string.Empty;
    }

    /// <summary>
    /// Looks up in three steps. First comes a language entry whose LanguageCode equals the currency
    /// code. Next comes the entry for the language of the first legal entity using that currency,
    /// so EUR with entity language "de" reads the "de" entry. Last comes GetLanguage with the
    /// currency code. All legal entities are loaded again on each call.
    /// </summary>
    private decimal getAmount(ShopDiscountModel model, string currencyCode)
    {
        ShopDiscountLanguageModel? exactMatch = model.Languages?.FirstOrDefault(language =>
            language.LanguageCode.EqualsNoCase(currencyCode));
        if (exactMatch is not null)
        {
            return exactMatch.Amount;
        }

        ShopLegalEntityModel? legalEntity = new ShopLegalEntityController(shopContext).GetAll()
                                                                                      .FirstOrDefault(item => item.CurrencyCode.EqualsNoCase(currencyCode));

        string? languageCode = legalEntity?.LanguageCode;

        if (!string.IsNullOrWhiteSpace(languageCode))
        {
            ShopDiscountLanguageModel? languageMatch = model.Languages?.FirstOrDefault(item =>
                item.LanguageCode.EqualsNoCase(languageCode));

            if (languageMatch is not null)
            {
                return languageMatch.Amount;
            }
        }

        return model.GetLanguage(currencyCode, shopContext).Amount;
    }
}
