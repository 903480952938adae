/*
 * Coordinates editing of a legal entity's shop payment methods. It loads them as view models,
 * builds new models and editable copies, copies edits back with trimming and per-type validation,
 * and stores, deletes or toggles them through ShopPaymentMethodController. The entity-wide checks
 * in Validate(ShopLegalEntityModel) and GetAvailableNewTypes read the payment methods of the
 * entity as reloaded through ShopLegalEntityController, not the caller's in-memory list. A static
 * list of once-only types drives both the duplicate check among active methods and which types are
 * offered for new entries, while Anything is always offered. Rule failures surface as
 * ValidationException with German messages.
 */
using SinKien.IBAN4Net;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.Shop.Validation;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.PaymentMethods;

/// <summary>
/// Represents a coordinator to manage the payment methods editing.
/// </summary>
internal sealed class ShopPaymentMethodsEditCoordinator
{
    /// <summary>
    /// Passed to every controller and to the model conversions; controllers are created fresh in
    /// each call rather than kept as fields.
    /// </summary>
    private readonly ShopContext shopContext;

    /// <summary>
    /// Types that may appear at most once among active methods. Anything is absent, so it may
    /// repeat; GetAvailableNewTypes also hides each of these as soon as any entry of that type
    /// exists, active or not.
    /// </summary>
    private static readonly ShopPaymentMethod[] uniquePaymentMethodTypes =
    [
        ShopPaymentMethod.PayPal,
        ShopPaymentMethod.Stripe,
        ShopPaymentMethod.AdvancedPayment,
        ShopPaymentMethod.Invoice
    ];

    /// <summary>
    /// Initializes a new instance of the <see cref="ShopPaymentMethodsEditCoordinator"/> class.
    /// </summary>
    public ShopPaymentMethodsEditCoordinator(ShopContext shopContext)
    {
        this.shopContext = shopContext;
    }

    /// <summary>
    /// Loads the view models for the payment methods of the specified legal entity.
    /// </summary>
    public List<ShopPaymentMethodViewModel> Load(ShopLegalEntityModel legalEntity)
    {
        // A null PaymentMethods collection yields an empty list instead of null.
        return legalEntity.PaymentMethods?.Select(model => model.ToViewModel(shopContext)).ToList() ??
               [];
    }

    /// <summary>
    /// Validates the payment methods of the specified legal entity.
    /// </summary>
    public void Validate(ShopLegalEntityModel legalEntity)
    {
        // The caller's own list only counts when the lookup by Id returns null, so unsaved
        // additions to legalEntity are otherwise not seen here.
        var paymentMethods = getCurrentPaymentMethods(legalEntity);
        // An empty list fails here too, since it has no active entry.
        if (paymentMethods.Where(p => p.IsActive).None())
        {
            throw new ValidationException("Bitte geben Sie mindestens eine aktive Zahlungsart an.");
        }

        // Only active methods count towards duplicates, so an inactive PayPal beside an active
        // PayPal passes; only types in the unique list are grouped, so several Anything entries
        // are allowed.
        var usedTypes = paymentMethods
            .Where(p => p.IsActive && uniquePaymentMethodTypes.Contains(p.Type))
            .GroupBy(p => p.Type)
            .Select(p => new
            {
                p.Key,
                Count = p.Distinct().Count()
            })
            .Where(p => p.Count > 1)
            .Select(p => p.Key.GetEnumDescription(true))
            .ToArray();

        // The throw inside the loop reports only the first duplicated type; with two active PayPal
        // and two active Stripe entries, only the group met first in the list is named.
        foreach (var usedType in usedTypes)
        {
            throw new ValidationException($"Der Zahlungsart-Typ {usedType} wurde mehrmals angegeben.");
        }
    }

    /// <summary>
    /// Creates a new payment method model of the specified type.
    /// </summary>
    public ShopPaymentMethodModel Create(ShopLegalEntityModel legalEntity, ShopPaymentMethod type)
    {
        // The model is only built here: it is neither stored nor added to
        // legalEntity.PaymentMethods, so persisting it is left to Store.
        var model = new ShopPaymentMethodModel().Initialize(legalEntity, shopContext);

        model.Type = type;
        // The enum description is the starting name; for Anything, ApplyEditModel later replaces
        // it with the trimmed user entry.
        model.Name = type.GetEnumDescription(true);

        return model;
    }

    /// <summary>
    /// Creates an editable copy of the model.
    /// </summary>
    public ShopPaymentMethodEditModel CreateEditModel(ShopPaymentMethodModel model)
    {
        // A field-by-field copy, so form edits leave the model untouched until ApplyEditModel
        // runs; a field added to the model must be added both here and in ApplyEditModel.
        return new ShopPaymentMethodEditModel
        {
            Type                 = model.Type,
            Name                 = model.Name,
            IsActive             = model.IsActive,
            Amount               = model.Amount,
            AmountMode           = model.AmountMode,
            VatFactorToUse       = model.VatFactorToUse,
            PayPalApiUserName    = model.PayPalApiUserName,
            PayPalApiPassword    = model.PayPalApiPassword,
            PayPalSignature      = model.PayPalSignature,
            StripePublicApiKey   = model.StripePublicApiKey,
            StripeApiKey         = model.StripeApiKey,
            InvoiceIban          = model.InvoiceIban,
            InvoiceBic           = model.InvoiceBic,
            InvoiceBankName      = model.InvoiceBankName,
            InvoiceDueDays       = model.InvoiceDueDays,
            AdditionalDetails    = model.AdditionalDetails,
            PaymentInstructions  = model.PaymentInstructions
        };
    }

    /// <summary>
    /// Applies the editable model to the payment method model and validates the result.
    /// </summary>
    public void ApplyEditModel(ShopPaymentMethodModel model, ShopPaymentMethodEditModel editModel)
    {
        // The model is overwritten before validation, so when Validate throws the model already
        // holds the edited values.
        model.Type                = editModel.Type;
        // Only Anything keeps a typed name; every other type takes its enum description,
        // discarding any name the user entered.
        model.Name                = editModel.Type == ShopPaymentMethod.Anything
            ? editModel.Name?.Trim()
            : editModel.Type.GetEnumDescription(true);
        model.IsActive            = editModel.IsActive;
        model.Amount              = editModel.Amount;
        model.AmountMode          = editModel.AmountMode;
        model.VatFactorToUse      = editModel.VatFactorToUse;
        // Surrounding spaces are stripped before storing, and a null value stays null through the
        // conditional access.
        model.PayPalApiUserName   = editModel.PayPalApiUserName?.Trim();
        model.PayPalApiPassword   = editModel.PayPalApiPassword?.Trim();
        model.PayPalSignature     = editModel.PayPalSignature?.Trim();
        model.StripePublicApiKey  = editModel.StripePublicApiKey?.Trim();
        model.StripeApiKey        = editModel.StripeApiKey?.Trim();
        model.InvoiceIban         = editModel.InvoiceIban?.Trim();
        model.InvoiceBic          = editModel.InvoiceBic?.Trim();
        model.InvoiceBankName     = editModel.InvoiceBankName?.Trim();
        model.InvoiceDueDays      = editModel.InvoiceDueDays;
        model.AdditionalDetails   = editModel.AdditionalDetails?.Trim();
        model.PaymentInstructions = editModel.PaymentInstructions?.Trim();

        // Only the per-type rules run here; the active and duplicate checks need a separate call
        // to Validate(ShopLegalEntityModel).
        Validate(model);
    }

    /// <summary>
    /// Validates a single payment method model.
    /// </summary>
    public void Validate(ShopPaymentMethodModel model)
    {
        // A required value that is null, empty or whitespace counts as missing.
        switch (model.Type)
        {
            case ShopPaymentMethod.PayPal:
                if (string.IsNullOrWhiteSpace(model.PayPalApiUserName) ||
                    string.IsNullOrWhiteSpace(model.PayPalApiPassword) ||
                    string.IsNullOrWhiteSpace(model.PayPalSignature))
                {
                    throw new ValidationException("Zahlungsart-PayPal-Informationen müssen angegeben werden.");
                }

                break;

            case ShopPaymentMethod.Stripe:
                if (string.IsNullOrWhiteSpace(model.StripePublicApiKey) ||
                    string.IsNullOrWhiteSpace(model.StripeApiKey))
                {
                    throw new ValidationException("Stripe-Informationen müssen angegeben werden.");
                }

                break;

            case ShopPaymentMethod.AdvancedPayment:
                // Advance payment and invoice share the bank-data check and differ only in the
                // label used in the messages.
                validateInvoiceBankInformation(model, "Vorkasse");
                break;

            case ShopPaymentMethod.Invoice:
                validateInvoiceBankInformation(model, "Rechnungs");
                break;

            case ShopPaymentMethod.Anything:
                if (string.IsNullOrWhiteSpace(model.Name))
                {
                    throw new ValidationException("Bitte geben Sie einen Namen für die Zahlungsart an.");
                }

                break;

            // Types without a case have no required fields.
            default:
                break;
        }
    }

    /// <summary>
    /// Stores a payment method.
    /// </summary>
    public void Store(ShopPaymentMethodModel model)
    {
        // Validate is not called here, so only models that have passed ApplyEditModel or Validate
        // should reach this call.
        var controller = new ShopPaymentMethodController(shopContext);
        controller.Store(model);
    }

    /// <summary>
    /// Deletes the specified payment methods.
    /// </summary>
    public void Delete(ShopLegalEntityModel legalEntity, IEnumerable<ShopPaymentMethodViewModel> paymentMethods)
    {
        var controller = new ShopPaymentMethodController(shopContext);

        foreach (var paymentMethod in paymentMethods)
        {
            // The stored record is deleted first, then the model is removed from the in-memory
            // list so the entity matches; a null list is skipped.
            controller.Delete(paymentMethod.Model);
            legalEntity.PaymentMethods?.Remove(paymentMethod.Model);
        }
    }

    /// <summary>
    /// Toggles the active state of the specified payment methods.
    /// </summary>
    public void ToggleActive(IEnumerable<ShopPaymentMethodViewModel> paymentMethods)
    {
        var controller = new ShopPaymentMethodController(shopContext);

        foreach (var paymentMethod in paymentMethods)
        {
            // Each model flips on its own, so a mixed selection swaps states instead of all
            // becoming active or inactive, and each change is stored at once.
            paymentMethod.Model.IsActive = !paymentMethod.Model.IsActive;
            controller.Store(paymentMethod.Model);
        }
    }

    /// <summary>
    /// Gets the available new payment method types.
    /// </summary>
    public ShopPaymentMethod[] GetAvailableNewTypes(ShopLegalEntityModel legalEntity)
    {
        var usedTypes = getCurrentPaymentMethods(legalEntity)
                        .Select(paymentMethod => paymentMethod.Type)
                        .ToArray();

        // Order follows uniquePaymentMethodTypes with Anything last. Example: an entity with a
        // PayPal entry and an Invoice entry yields Stripe, AdvancedPayment, Anything.
        return uniquePaymentMethodTypes
               .Where(type => usedTypes.None(usedType => usedType == type))
               .Append(ShopPaymentMethod.Anything)
               .ToArray();
    }

    private List<ShopPaymentMethodModel> getCurrentPaymentMethods(ShopLegalEntityModel legalEntity)
    {
        var controller      = new ShopLegalEntityController(shopContext);
        // Prefers the stored entity so the checks see persisted state. A null Id is looked up as
        // the default value, and a failed lookup falls back to the passed entity.
        var currentEntity   = controller.GetLegalEntityById(legalEntity.Id.GetValueOrDefault()) ?? legalEntity;

        return currentEntity.PaymentMethods ?? [];
    }

    private static void validateInvoiceBankInformation(ShopPaymentMethodModel model, string informationName)
    {
        if (string.IsNullOrWhiteSpace(model.InvoiceIban) ||
            string.IsNullOrWhiteSpace(model.InvoiceBic) ||
            string.IsNullOrWhiteSpace(model.InvoiceBankName))
        {
            throw new ValidationException($"{informationName}-Informationen müssen angegeben werden.");
        }

        // The null-forgiving operator relies on the blank check above having already thrown.
        // Checks run in order (missing fields, IBAN, BIC), so each call reports one problem.
        if (!IbanValidationHelper.IsIbanValid(model.InvoiceIban!))
        {
            throw new ValidationException($"IBAN in {informationName}-Informationen ist ungültig.");
        }

        if (!IbanValidationHelper.IsBicValid(model.InvoiceBic!))
        {
            throw new ValidationException($"BIC in {informationName}-Informationen ist ungültig.");
        }
    }
}
