/*
 * Lists shop payment methods and creates, updates and deletes them for automation tools, and
 * supplies helpers that look up shop option values, describe them and convert text input for them.
 * Every payment method entry point runs inside OpenProject: Editing mode for listing, NoReadonly
 * mode for changes. Each gets the shop context through EnsureReadableShop and works through
 * ShopPaymentMethodController. Every change calls MarkShopDirtyIfPossible and then
 * CreateShopPaymentMethodMutationResult, which also flags shop output for regeneration and
 * attaches discovery metadata naming the follow-up tools.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Passes the key through NormalizeRequired before searching, so an invalid key fails there and
    /// not in the lookup. The search runs over GetShopOptionValueViewModels(context, true), takes
    /// the first entry whose Info.Key matches under EqualsNoCase, and throws
    /// InvalidOperationException when no entry matches.
    /// </summary>
    private static ShopOptionValueAutomationItem GetKnownShopOptionValue(ShopContext context, string key)
    {
        var normalizedKey = NormalizeRequired(key, nameof(key));
        return GetShopOptionValueViewModels(context, true)
            .FirstOrDefault(value => value.Info.Key.EqualsNoCase(normalizedKey))
            ?? throw new InvalidOperationException($"Der Shop-Optionswert mit Key „{normalizedKey}“ wurde nicht gefunden.");
    }

    /// <summary>
    /// Builds the settings record for one option value so that password contents never leave the
    /// method. Stored and default values are both passed through NormalizeShopOptionStoredValue,
    /// which turns an empty string into null. The effective value is the stored value when one is
    /// set, and the default otherwise.
    /// </summary>
    private static ShopOptionValueSettingInfo ToShopOptionValueSettingInfo(ShopOptionValueAutomationItem item)
    {
        var kind = item.Info.Kind;
        var isPassword = kind == ShopOptionValueKind.Password;
        var storedValue = NormalizeShopOptionStoredValue(item.Model.Value);
        var defaultValue = NormalizeShopOptionStoredValue(item.Info.DefaultValue);
        // Example: stored "" and default "10" give a stored value of null and an effective value
        // of "10", and the has-stored flag is false. Stored "25" with the same default gives an
        // effective value of "25".
        var effectiveValue = string.IsNullOrEmpty(storedValue) ? defaultValue : storedValue;

        // For the Password kind, the stored, default and effective values are all replaced by
        // null. Only the two booleans saying whether a stored or default password exists are
        // filled. A missing DropDownValues array becomes an empty list, and missing Validation
        // data gives Required false and null RequiredIf key and value.
        return new ShopOptionValueSettingInfo(
            NormalizeRequired(item.Info.Key, "Key"),
            item.Model.Id,
            item.Info.Category?.Id,
            item.Info.Category?.Name,
            item.Info.Description,
            kind.ToString(),
            item.Info.Placeholder,
            item.Info.VisibleInAutomaticPropertyGrid,
            item.Info.CanContainNorvoFenScripting,
            isPassword ? null : storedValue,
            isPassword ? null : defaultValue,
            isPassword ? null : effectiveValue,
            !string.IsNullOrEmpty(storedValue),
            isPassword && !string.IsNullOrEmpty(storedValue),
            isPassword && !string.IsNullOrEmpty(defaultValue),
            (item.Info.DropDownValues ?? Array.Empty<ShopOptionValueDropDownValue>())
                .Select(value => new ShopOptionValueDropDownInfo(value.Key, value.Value))
                .ToList(),
            item.Info.MinIntValue,
            item.Info.MaxIntValue,
            item.Info.Validation?.Required ?? false,
            item.Info.Validation?.RequiredIfField?.Key,
            item.Info.Validation?.RequiredIfField?.Value);
    }

    /// <summary>
    /// Converts raw text input into the string form stored for the option's kind. The range and
    /// list checks come from the same ShopOptionValueInfo that describes the option, so callers get
    /// the kind's validation errors before anything is stored.
    /// </summary>
    private static string ConvertShopOptionValueInput(ShopOptionValueInfo info, string value)
    {
        // Password input has null replaced by empty and is trimmed before it goes to
        // Rot13Verschluesseln. Boolean input is stored as bool.TrueString or bool.FalseString
        // ("True"/"False"). Int input is stored as the parsed value in invariant culture, so "007"
        // becomes "7". ExitDatabaseId keeps non-empty input untrimmed and turns empty input into
        // null. Every other kind is trimmed, with null becoming an empty string.
        return info.Kind switch
        {
            ShopOptionValueKind.Password => ProducerStringHelper.Rot13Verschluesseln((value ?? string.Empty).Trim()),
            ShopOptionValueKind.Boolean => ParseShopOptionBoolean(value, "value") ? bool.TrueString : bool.FalseString,
            ShopOptionValueKind.Int => ParseShopOptionInteger(info, value, "value").ToString(CultureInfo.InvariantCulture),
            ShopOptionValueKind.List => NormalizeShopOptionListValue(info, value, "value"),
            ShopOptionValueKind.ExitDatabaseId => string.IsNullOrEmpty(value) ? null : value,
            _ => (value ?? string.Empty).Trim()
        };
    }

    /// <summary>
    /// Only a fixed set of tokens, each compared with EqualsNoCase, is accepted. The true tokens
    /// are true, 1, yes, ja and on. The false tokens are false, 0, no, nein and off. Any other
    /// text, such as "2" or "y", falls through to the ArgumentException.
    /// </summary>
    private static bool ParseShopOptionBoolean(string value, string parameterName)
    {
        // The value is normalized through NormalizeRequired before the token comparison, so the
        // tokens are matched against its normalized form.
        var normalized = NormalizeRequired(value, parameterName);
        if (normalized.EqualsNoCase("true") || normalized.EqualsNoCase("1") || normalized.EqualsNoCase("yes") || normalized.EqualsNoCase("ja") || normalized.EqualsNoCase("on"))
        {
            return true;
        }

        if (normalized.EqualsNoCase("false") || normalized.EqualsNoCase("0") || normalized.EqualsNoCase("no") || normalized.EqualsNoCase("nein") || normalized.EqualsNoCase("off"))
        {
            return false;
        }

        throw new ArgumentException("value muss für diesen Shop-Optionswert ein Boolean sein, z. B. true/false, 1/0 oder ja/nein.", parameterName);
    }

    /// <summary>
    /// Tries invariant culture first and the current culture second. Because both use
    /// NumberStyles.Integer, only leading and trailing white space and a leading sign are allowed,
    /// and thousands separators are rejected either way; the second attempt differs only in the
    /// sign symbols of the current culture.
    /// </summary>
    private static int ParseShopOptionInteger(ShopOptionValueInfo info, string value, string parameterName)
    {
        var normalized = NormalizeRequired(value, parameterName);
        if (!int.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result)
            && !int.TryParse(normalized, NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
        {
            throw new ArgumentException("value muss für diesen Shop-Optionswert eine ganze Zahl sein.", parameterName);
        }

        // The range is enforced only when at least one bound is non-zero, so MinIntValue 0 with
        // MaxIntValue 0 means no limit. Example: bounds 1..10 with input "0" throw
        // ArgumentOutOfRangeException, while bounds 0..0 accept "-500".
        if ((info.MinIntValue != 0 || info.MaxIntValue != 0) && (result < info.MinIntValue || result > info.MaxIntValue))
        {
            throw new ArgumentOutOfRangeException(parameterName, result, $"value muss zwischen {info.MinIntValue} und {info.MaxIntValue} liegen.");
        }

        return result;
    }

    /// <summary>
    /// Checks a list value against the option's drop-down keys. The trimmed input text is returned,
    /// not the matching key, so the stored casing is whatever the caller sent.
    /// </summary>
    private static string NormalizeShopOptionListValue(ShopOptionValueInfo info, string value, string parameterName)
    {
        // Null or empty input returns null. Whitespace-only input gets past this check, becomes ""
        // after trimming, and is then checked against the keys like any other value.
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        var normalized = value.Trim();
        var options = info.DropDownValues ?? Array.Empty<ShopOptionValueDropDownValue>();
        // Validation applies only when drop-down values exist. An option with no values accepts
        // any trimmed text. The error message lists only the non-blank keys.
        if (options.Length > 0 && options.All(item => !item.Key.EqualsNoCase(normalized)))
        {
            var allowed = string.Join(", ", options.Select(item => item.Key).Where(item => !string.IsNullOrWhiteSpace(item)));
            throw new ArgumentException($"value muss einer der erlaubten Listen-Keys sein: {allowed}.", parameterName);
        }

        return normalized;
    }

    /// <summary>
    /// Folds the empty string into null, so that the emptiness checks and the output records treat
    /// an empty value and a missing value alike.
    /// </summary>
    private static string NormalizeShopOptionStoredValue(string value)
    {
        return string.IsNullOrEmpty(value) ? null : value;
    }


    /// <summary>
    /// Opens the project in Editing mode, since listing writes nothing. Passing no legalEntityId
    /// returns the methods of every legal entity.
    /// </summary>
    public ShopPaymentMethodsListResult ListShopPaymentMethods(string projectPath, int? legalEntityId = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.Editing, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var legalEntityController = new ShopLegalEntityController(context);
            // The lookup result is discarded. It is called only so that an unknown legalEntityId
            // fails in GetShopLegalEntity instead of quietly returning an empty list.
            if (legalEntityId.HasValue)
            {
                GetShopLegalEntity(legalEntityController, legalEntityId.Value, nameof(legalEntityId));
            }

            // Results are sorted by legal entity, then by order position, then by id, with a null
            // id sorting as 0. This keeps the order stable when two methods share an order
            // position.
            var methods = new ShopPaymentMethodController(context)
                .GetAllForAutomation()
                .Where(method => !legalEntityId.HasValue || method.LegalEntityId == legalEntityId.Value)
                .OrderBy(method => method.LegalEntityId)
                .ThenBy(method => method.OrderPosition)
                .ThenBy(method => method.Id.GetValueOrDefault())
                .Select(ToShopPaymentMethodInfo)
                .ToList();

            // The count is taken from the already filtered list, so it matches the number of
            // returned methods.
            return new ShopPaymentMethodsListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_payment_methods_list",
                    "Use this result to inspect shop payment method IDs, legal entity assignments, sanitized payment configuration, and order positions before payment-method mutations.",
                    new[]
                    {
                        "Use payment_method.id as paymentMethodId for zp_shop_payment_method_update or zp_shop_payment_method_delete.",
                        "Call zp_shop_legal_entities_list first when you need a legalEntityId."
                    },
                    new[]
                    {
                        "zp_shop_summary_get",
                        "zp_shop_legal_entities_list",
                        "zp_shop_payment_method_create",
                        "zp_shop_payment_method_update",
                        "zp_shop_payment_method_delete",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "The shop must be enabled and the shop database must be readable.",
                        "Secret values such as PayPal password/signature and Stripe secret key are never returned; only configured booleans are exposed."
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                methods.Count,
                methods);
        });
    }

    /// <summary>
    /// The defaults give an active method of type "Invoice" with amount 0, mode "Absolute" and 14
    /// due days. Type and amount mode arrive as text and are parsed, so an unknown name throws
    /// before anything is built.
    /// </summary>
    public ShopPaymentMethodMutationResult CreateShopPaymentMethod(
        string projectPath,
        int legalEntityId,
        string name,
        string type = "Invoice",
        bool isActive = true,
        int? orderPosition = null,
        int vatFactorToUse = 0,
        decimal amount = 0m,
        string amountMode = "Absolute",
        string additionalDetails = null,
        string paymentInstructions = null,
        string paypalApiUserName = null,
        string paypalApiPassword = null,
        string paypalSignature = null,
        string stripePublicApiKey = null,
        string stripeApiKey = null,
        string invoiceIban = null,
        string invoiceBic = null,
        string invoiceBankName = null,
        int invoiceDueDays = 14)
    {
        return OpenProject(projectPath, ReadOnlyMode.NoReadonly, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var legalEntityController = new ShopLegalEntityController(context);
            // The legal entity must exist. Its Id, with a null Id read as 0, sets both the
            // method's LegalEntityId and the scope in which a missing order position is computed.
            var legalEntity = GetShopLegalEntity(legalEntityController, legalEntityId, nameof(legalEntityId));
            var controller = new ShopPaymentMethodController(context);
            // The name is required, and the optional strings, secrets included, pass through
            // NormalizeOptional. When orderPosition is null, GetNextShopPaymentMethodOrderPosition
            // supplies a value for that legal entity. Both the id and the LegalEntity object are
            // set, so the model carries the key and the reference together.
            var paymentMethod = new ShopPaymentMethodModel
            {
                Name = NormalizeRequired(name, nameof(name)),
                Type = ParseShopPaymentMethod(type, nameof(type)),
                IsActive = isActive,
                OrderPosition = orderPosition ?? GetNextShopPaymentMethodOrderPosition(controller, legalEntity.Id.GetValueOrDefault()),
                VatFactorToUse = vatFactorToUse,
                Amount = amount,
                AmountMode = ParseShopAmountMode(amountMode, nameof(amountMode)),
                AdditionalDetails = NormalizeOptional(additionalDetails),
                PaymentInstructions = NormalizeOptional(paymentInstructions),
                PayPalApiUserName = NormalizeOptional(paypalApiUserName),
                PayPalApiPassword = NormalizeOptional(paypalApiPassword),
                PayPalSignature = NormalizeOptional(paypalSignature),
                StripePublicApiKey = NormalizeOptional(stripePublicApiKey),
                StripeApiKey = NormalizeOptional(stripeApiKey),
                InvoiceIban = NormalizeOptional(invoiceIban),
                InvoiceBic = NormalizeOptional(invoiceBic),
                InvoiceBankName = NormalizeOptional(invoiceBankName),
                InvoiceDueDays = invoiceDueDays,
                LegalEntityId = legalEntity.Id.GetValueOrDefault(),
                LegalEntity = legalEntity
            };

            // Validation runs before StoreForAutomation, so a model that fails validation is never
            // stored.
            ValidateShopPaymentMethod(paymentMethod);
            controller.StoreForAutomation(paymentMethod);
            var warnings = new List<string>();
            // MarkShopDirtyIfPossible can add entries to the warnings list, and these are returned
            // to the caller.
            MarkShopDirtyIfPossible(context, "Shop-Zahlungsart wurde per AutomationServer erstellt.", warnings);

            // A create always reports that something changed, with the single field name
            // "PaymentMethod" and no deleted method.
            return CreateShopPaymentMethodMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_payment_method_create",
                "A shop payment method was created through the runtime shop payment method model.",
                "create_shop_payment_method",
                true,
                new[] { "PaymentMethod" },
                warnings,
                ToShopPaymentMethodInfo(paymentMethod),
                null);
        });
    }

    /// <summary>
    /// Every parameter except the path and id is optional, and null means "leave the field as it
    /// is". Each changed field name is recorded, and that list decides whether anything is stored.
    /// </summary>
    public ShopPaymentMethodMutationResult UpdateShopPaymentMethod(
        string projectPath,
        int paymentMethodId,
        int? legalEntityId = null,
        string name = null,
        string type = null,
        bool? isActive = null,
        int? orderPosition = null,
        int? vatFactorToUse = null,
        decimal? amount = null,
        string amountMode = null,
        string additionalDetails = null,
        string paymentInstructions = null,
        string paypalApiUserName = null,
        string paypalApiPassword = null,
        string paypalSignature = null,
        string stripePublicApiKey = null,
        string stripeApiKey = null,
        string invoiceIban = null,
        string invoiceBic = null,
        string invoiceBankName = null,
        int? invoiceDueDays = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.NoReadonly, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var legalEntityController = new ShopLegalEntityController(context);
            var controller = new ShopPaymentMethodController(context);
            // GetShopPaymentMethod loads the existing method by id and rejects an unknown id,
            // which is reported under the paymentMethodId parameter name.
            var paymentMethod = GetShopPaymentMethod(controller, paymentMethodId, nameof(paymentMethodId));
            var changedFields = new List<string>();

            // A new legal entity is looked up first, so an unknown id throws before any field is
            // touched. Only a change of LegalEntityId is recorded. The LegalEntity reference is
            // replaced whenever it differs, but that replacement alone does not add a changed
            // field.
            if (legalEntityId.HasValue)
            {
                var legalEntity = GetShopLegalEntity(legalEntityController, legalEntityId.Value, nameof(legalEntityId));
                SetIfChanged(changedFields, nameof(ShopPaymentMethodModel.LegalEntityId), () => paymentMethod.LegalEntityId, value => paymentMethod.LegalEntityId = value, legalEntity.Id.GetValueOrDefault());
                if (!ReferenceEquals(paymentMethod.LegalEntity, legalEntity))
                {
                    paymentMethod.LegalEntity = legalEntity;
                }
            }

            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.Name), () => paymentMethod.Name, value => paymentMethod.Name = value, name);

            // Type and amount mode are parsed only when supplied, so omitting them never calls the
            // parsers. A supplied value is recorded only if its parsed result differs from the
            // current one.
            if (type is not null)
            {
                SetIfChanged(changedFields, nameof(ShopPaymentMethodModel.Type), () => paymentMethod.Type, value => paymentMethod.Type = value, ParseShopPaymentMethod(type, nameof(type)));
            }

            // Nullable value fields go through SetValueIfChanged with the raw nullable input. The
            // string fields below, secrets included, go through SetOptionalStringIfChanged with
            // the raw string.
            SetValueIfChanged(changedFields, nameof(ShopPaymentMethodModel.IsActive), () => paymentMethod.IsActive, value => paymentMethod.IsActive = value, isActive);
            SetValueIfChanged(changedFields, nameof(ShopPaymentMethodModel.OrderPosition), () => paymentMethod.OrderPosition, value => paymentMethod.OrderPosition = value, orderPosition);
            SetValueIfChanged(changedFields, nameof(ShopPaymentMethodModel.VatFactorToUse), () => paymentMethod.VatFactorToUse, value => paymentMethod.VatFactorToUse = value, vatFactorToUse);
            SetValueIfChanged(changedFields, nameof(ShopPaymentMethodModel.Amount), () => paymentMethod.Amount, value => paymentMethod.Amount = value, amount);

            if (amountMode is not null)
            {
                SetIfChanged(changedFields, nameof(ShopPaymentMethodModel.AmountMode), () => paymentMethod.AmountMode, value => paymentMethod.AmountMode = value, ParseShopAmountMode(amountMode, nameof(amountMode)));
            }

            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.AdditionalDetails), () => paymentMethod.AdditionalDetails, value => paymentMethod.AdditionalDetails = value, additionalDetails);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.PaymentInstructions), () => paymentMethod.PaymentInstructions, value => paymentMethod.PaymentInstructions = value, paymentInstructions);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.PayPalApiUserName), () => paymentMethod.PayPalApiUserName, value => paymentMethod.PayPalApiUserName = value, paypalApiUserName);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.PayPalApiPassword), () => paymentMethod.PayPalApiPassword, value => paymentMethod.PayPalApiPassword = value, paypalApiPassword);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.PayPalSignature), () => paymentMethod.PayPalSignature, value => paymentMethod.PayPalSignature = value, paypalSignature);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.StripePublicApiKey), () => paymentMethod.StripePublicApiKey, value => paymentMethod.StripePublicApiKey = value, stripePublicApiKey);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.StripeApiKey), () => paymentMethod.StripeApiKey, value => paymentMethod.StripeApiKey = value, stripeApiKey);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.InvoiceIban), () => paymentMethod.InvoiceIban, value => paymentMethod.InvoiceIban = value, invoiceIban);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.InvoiceBic), () => paymentMethod.InvoiceBic, value => paymentMethod.InvoiceBic = value, invoiceBic);
            SetOptionalStringIfChanged(changedFields, nameof(ShopPaymentMethodModel.InvoiceBankName), () => paymentMethod.InvoiceBankName, value => paymentMethod.InvoiceBankName = value, invoiceBankName);
            SetValueIfChanged(changedFields, nameof(ShopPaymentMethodModel.InvoiceDueDays), () => paymentMethod.InvoiceDueDays, value => paymentMethod.InvoiceDueDays = value, invoiceDueDays);

            // Validation runs even when nothing changed. A stored method that is already invalid
            // therefore makes an update with no changes throw.
            ValidateShopPaymentMethod(paymentMethod);
            var warnings = new List<string>();
            // The method is stored, and the shop marked dirty, only when at least one field
            // changed. Example: passing only the current name yields changed false and no write at
            // all.
            if (changedFields.Count > 0)
            {
                controller.StoreForAutomation(paymentMethod);
                MarkShopDirtyIfPossible(context, "Shop-Zahlungsart wurde per AutomationServer geändert.", warnings);
            }

            // The changed flag passed here also decides, inside
            // CreateShopPaymentMethodMutationResult, whether shop output is flagged for
            // regeneration.
            return CreateShopPaymentMethodMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_payment_method_update",
                "The requested shop payment method was updated through the runtime shop payment method model.",
                "update_shop_payment_method",
                changedFields.Count > 0,
                changedFields,
                warnings,
                ToShopPaymentMethodInfo(paymentMethod),
                null);
        });
    }

    /// <summary>
    /// Deletion is permanent and requires confirmPermanentDelete set to true.
    /// </summary>
    public ShopPaymentMethodMutationResult DeleteShopPaymentMethod(string projectPath, int paymentMethodId, bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.NoReadonly, (project, resolvedProjectPath) =>
        {
            // The confirmation is checked before the shop is read, so a call without it fails
            // without touching the shop database.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um die Shop-Zahlungsart dauerhaft zu löschen.");
            }

            var context = EnsureReadableShop(project);
            var controller = new ShopPaymentMethodController(context);
            var paymentMethod = GetShopPaymentMethod(controller, paymentMethodId, nameof(paymentMethodId));
            // The returned description is taken before DeleteForAutomation runs, so the result can
            // still describe the deleted method.
            var deletedPaymentMethod = ToShopPaymentMethodInfo(paymentMethod);
            var warnings = new List<string>();
            controller.DeleteForAutomation(paymentMethod);
            MarkShopDirtyIfPossible(context, "Shop-Zahlungsart wurde per AutomationServer gelöscht.", warnings);

            // The result has no current payment method and carries the snapshot as
            // deletedPaymentMethod.
            return CreateShopPaymentMethodMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_payment_method_delete",
                "The requested shop payment method was permanently deleted through the runtime shop payment method model.",
                "delete_shop_payment_method",
                true,
                new[] { "PaymentMethod" },
                warnings,
                null,
                deletedPaymentMethod);
        });
    }

    /// <summary>
    /// Shared by create, update and delete. It passes the changed flag to
    /// MarkShopOutputDirtyForAutomation and wraps that call's refresh result, the changed fields
    /// and the warnings in an AutomationMutationInfo.
    /// </summary>
    private static ShopPaymentMethodMutationResult CreateShopPaymentMethodMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopPaymentMethodInfo paymentMethod,
        ShopPaymentMethodInfo deletedPaymentMethod)
    {
        // The warnings are copied into a new list because the caller passes a read-only list, and
        // MarkShopOutputDirtyForAutomation is handed a list it may add to.
        var mutableWarnings = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(project, changed, mutableWarnings, "Shop-Zahlungsarten wurden per AutomationServer geändert.");

        // The metadata text states the two rules this file keeps: shop HTML is not rendered by
        // these writes, and secret values are accepted as input but never returned.
        return new ShopPaymentMethodMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[]
                {
                    "Call zp_shop_payment_methods_list to refresh payment method IDs and order positions.",
                    "Call zp_shop_legal_entities_list when legal entity assignment should be inspected."
                },
                new[]
                {
                    "zp_shop_payment_methods_list",
                    "zp_shop_legal_entities_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Shop payment method writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Secret values such as PayPal password/signature and Stripe secret key are accepted as input but never returned."
                },
                false),
            new AutomationMutationInfo(operation, changed, changedFields, mutableWarnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            paymentMethod,
            deletedPaymentMethod);
    }
}
