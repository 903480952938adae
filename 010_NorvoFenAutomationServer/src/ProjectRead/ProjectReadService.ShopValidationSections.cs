/*
 * Checks the local shop data for setup gaps and collects each finding as a ShopValidationIssueInfo
 * in a list the caller passes in, rather than throwing. Four entry points cover categories,
 * articles, legal entities with their payment methods and shipment cost sets, and shop settings.
 * Each builds the controllers it needs from the shared ShopContext and hands single records to
 * narrower helpers. Every finding goes through AddShopValidationIssue, and because no call here
 * passes a severity, each issue is recorded as "error". When a prerequisite is absent, such as any
 * active category or any settings record, the entry point records one issue and skips the detailed
 * checks that depend on it.
 */
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;


namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Parameters run code, title, description, targetKind, targetId, relatedTool, fixTool. Many
    /// calls below pass them positionally in exactly this order, so reordering the parameters would
    /// shift titles into codes or tools into ids without any compile error.
    /// </summary>
    private static void AddShopValidationIssue(
        List<ShopValidationIssueInfo> issues,
        string code,
        string title,
        string description,
        string targetKind,
        int? targetId = null,
        string? relatedTool = null,
        string? fixTool = null,
        string severity = "error")
    {
        // The record constructor takes severity right after code, so the arguments are rearranged
        // here and callers never deal with that order.
        issues.Add(new ShopValidationIssueInfo(
            code,
            severity,
            title,
            description,
            targetKind,
            targetId,
            relatedTool,
            fixTool));
    }

    /// <summary>
    /// Only root categories are fetched here. If no root is active, one issue stands for the whole
    /// tree and nothing below is inspected, even when active child categories exist.
    /// </summary>
    private static void ValidateShopCategories(ShopContext context, List<ShopValidationIssueInfo> issues)
    {
        ShopCategoryController categoryController = new(context);
        ShopCategoryModel[] rootCategories = categoryController.GetRootCategories();

        if (!rootCategories.Any(category => category.IsActive))
        {
            AddShopValidationIssue(
                issues,
                code: "shop_category_active_missing",
                title: "Mindestens eine aktive Kategorie muss vorhanden sein",
                description: null,
                targetKind: "shop_category",
                targetId: null,
                relatedTool: "zp_shop_categories_list",
                fixTool: "zp_shop_category_create");
            return;
        }

        // An inactive root is skipped together with its whole subtree, because descent happens
        // only through ValidateShopCategory.
        foreach (ShopCategoryModel category in rootCategories.Where(category => category.IsActive))
        {
            ValidateShopCategory(categoryController, category, issues);
        }
    }

    /// <summary>
    /// Walks the category tree depth-first and checks each category before its active children, so
    /// a parent's issue always precedes its children's issues in the list.
    /// </summary>
    private static void ValidateShopCategory(
        ShopCategoryController categoryController,
        ShopCategoryModel category,
        List<ShopValidationIssueInfo> issues)
    {
        // A null Languages collection turns the comparison into false, so a category without
        // language data raises no name issue. Several blank languages still give just one issue
        // for the category.
        if (category.Languages?.Any(language => string.IsNullOrWhiteSpace(language.Name)) == true)
        {
            AddShopValidationIssue(
                issues,
                code: "shop_category_name_missing",
                title: "Der Kategorie-Name ist in manchen Sprachen leer",
                description: null,
                targetKind: "shop_category",
                targetId: category.Id,
                relatedTool: "zp_shop_categories_list",
                fixTool: "zp_shop_category_update");
        }

        // A null Id is passed to GetChildCategories as 0. Inactive children are not visited, so
        // none of their descendants are checked.
        foreach (ShopCategoryModel childCategory in categoryController.GetChildCategories(category.Id.GetValueOrDefault()).Where(childCategory => childCategory.IsActive))
        {
            ValidateShopCategory(categoryController, childCategory, issues);
        }
    }

    /// <summary>
    /// Validates only the active articles returned by GetAll(true). An empty result and a result
    /// with only inactive articles both end with the single shop_article_active_missing issue.
    /// </summary>
    private static void ValidateShopArticles(ShopContext context, List<ShopValidationIssueInfo> issues)
    {
        ShopArticleController articleController = new(context);
        ShopArticleModel[] articles = articleController.GetAll(true);

        if (!articles.Any(article => article.IsActive))
        {
            AddShopValidationIssue(
                issues,
                code: "shop_article_active_missing",
                title: "Mindestens ein aktiver Artikel muss vorhanden sein",
                description: null,
                targetKind: "shop_article",
                targetId: null,
                relatedTool: "zp_shop_articles_list",
                fixTool: "zp_shop_article_create");
            return;
        }

        foreach (ShopArticleModel article in articles.Where(article => article.IsActive))
        {
            ValidateShopArticle(articleController, article, issues);
        }
    }

    /// <summary>
    /// Runs two independent checks, so one article can produce both a name issue and a category
    /// issue.
    /// </summary>
    private static void ValidateShopArticle(
        ShopArticleController articleController,
        ShopArticleModel article,
        List<ShopValidationIssueInfo> issues)
    {
        // Same rule as for categories: null Languages never counts as missing names, and any
        // number of blank names gives one issue.
        if (article.Languages?.Any(language => string.IsNullOrWhiteSpace(language.Name)) == true)
        {
            AddShopValidationIssue(
                issues,
                code: "shop_article_name_missing",
                title: "Der Artikel-Name ist in manchen Sprachen leer",
                description: null,
                targetKind: "shop_article",
                targetId: article.Id,
                relatedTool: "zp_shop_articles_list",
                fixTool: "zp_shop_article_update");
        }

        // Only active categories count, so an article linked only to inactive categories is
        // reported the same way as one linked to none. A null article Id is looked up as 0.
        ShopCategoryModel[] categories = articleController.GetCategoriesForArticle(article.Id.GetValueOrDefault()).Where(category => category.IsActive).ToArray();
        if (categories.Length == 0)
        {
            AddShopValidationIssue(
                issues,
                code: "shop_article_active_category_missing",
                title: "Der Artikel ist keiner aktiven Kategorie zugeordnet",
                description: null,
                targetKind: "shop_article",
                targetId: article.Id,
                relatedTool: "zp_shop_articles_list",
                fixTool: "zp_shop_article_update");
        }
    }

    /// <summary>
    /// Requires at least one legal entity. For each one it validates the entity's own fields, then
    /// its payment methods, then its shipment cost sets, which fixes the order of issues for each
    /// entity.
    /// </summary>
    private static void ValidateShopLegalEntities(ShopContext context, List<ShopValidationIssueInfo> issues)
    {
        ShopLegalEntityController legalEntityController = new(context);
        ShopPaymentMethodController paymentMethodController = new(context);
        ShopShipmentCostSetController shipmentCostSetController = new(context);
        ShopLegalEntityModel[] legalEntities = legalEntityController.GetAllForAutomation();

        if (legalEntities.Length == 0)
        {
            AddShopValidationIssue(
                issues,
                code: "shop_legal_entity_missing",
                title: "Mindestens ein Shop-Mandant muss vorhanden sein",
                description: null,
                targetKind: "shop_legal_entity",
                targetId: null,
                relatedTool: "zp_shop_legal_entities_list",
                fixTool: "zp_shop_legal_entity_create");
            return;
        }

        foreach (ShopLegalEntityModel legalEntity in legalEntities)
        {
            ValidateShopLegalEntity(legalEntity, issues);
            // GetAllForAutomation is called again for every entity and then filtered by
            // LegalEntityId, so with three entities the payment methods are fetched three times.
            // An entity with a null Id is matched against LegalEntityId 0.
            ValidateShopPaymentMethods(
                legalEntity,
                paymentMethodController.GetAllForAutomation()
                    .Where(method => method.LegalEntityId == legalEntity.Id.GetValueOrDefault())
                    .ToArray(),
                issues);
            // Shipment cost sets get the same per-entity fetch and filter as payment methods.
            ValidateShopShipmentCostSets(
                legalEntity,
                shipmentCostSetController.GetAllForAutomation()
                    .Where(set => set.LegalEntityId == legalEntity.Id.GetValueOrDefault())
                    .ToArray(),
                issues);
        }
    }

    /// <summary>
    /// Each check is independent, so an entity missing everything yields seven issues. The calls
    /// pass arguments positionally in AddShopValidationIssue's parameter order.
    /// </summary>
    private static void ValidateShopLegalEntity(ShopLegalEntityModel legalEntity, List<ShopValidationIssueInfo> issues)
    {
        // A null Id becomes 0 here. The payment-method and shipment-set checks pass legalEntity.Id
        // unchanged, so the same entity appears with targetId 0 in these issues but with null in
        // theirs.
        int legalEntityId = legalEntity.Id.GetValueOrDefault();
        if (string.IsNullOrWhiteSpace(legalEntity.LanguageCode))
        {
            AddShopValidationIssue(issues, "shop_legal_entity_language_missing", "Eine Sprache muss ausgewählt werden", null, "shop_legal_entity", legalEntityId, "zp_shop_legal_entities_list", "zp_shop_legal_entity_update");
        }
        if (string.IsNullOrWhiteSpace(legalEntity.CurrencyCode))
        {
            AddShopValidationIssue(issues, "shop_legal_entity_currency_missing", "Eine Währung muss angegeben werden", null, "shop_legal_entity", legalEntityId, "zp_shop_legal_entities_list", "zp_shop_legal_entity_update");
        }
        // The entity counts as lacking VAT rates when GetVatFactors returns an empty array.
        if (legalEntity.GetVatFactors().Length == 0)
        {
            AddShopValidationIssue(issues, "shop_legal_entity_vat_factors_missing", "Mindestens ein MwSt.-Satz muss angegeben werden", null, "shop_legal_entity", legalEntityId, "zp_shop_legal_entities_list", "zp_shop_legal_entity_update");
        }
        if (string.IsNullOrWhiteSpace(legalEntity.DecimalSeparator))
        {
            AddShopValidationIssue(issues, "shop_legal_entity_decimal_separator_missing", "Dezimaltrennzeichen muss angegeben werden", null, "shop_legal_entity", legalEntityId, "zp_shop_legal_entities_list", "zp_shop_legal_entity_update");
        }
        // Each of the three legal pages is tested with IsOidReference on its own, so every
        // rejected page value adds its own issue.
        if (!IsOidReference(legalEntity.AgbPageOid))
        {
            AddShopValidationIssue(issues, "shop_legal_entity_agb_page_missing", "Eine AGB-Seite muss ausgewählt werden", null, "shop_legal_entity", legalEntityId, "zp_shop_legal_entities_list", "zp_shop_legal_entity_update");
        }
        if (!IsOidReference(legalEntity.RevocationPageOid))
        {
            AddShopValidationIssue(issues, "shop_legal_entity_revocation_page_missing", "Eine Widerrufs-Seite muss ausgewählt werden", null, "shop_legal_entity", legalEntityId, "zp_shop_legal_entities_list", "zp_shop_legal_entity_update");
        }
        if (!IsOidReference(legalEntity.ShipmentCostsPageOid))
        {
            AddShopValidationIssue(issues, "shop_legal_entity_shipment_costs_page_missing", "Eine Versandkosten-Seite muss ausgewählt werden", null, "shop_legal_entity", legalEntityId, "zp_shop_legal_entities_list", "zp_shop_legal_entity_update");
        }
    }

    /// <summary>
    /// Receives the methods already filtered to this entity. Inactive methods are ignored
    /// throughout: they don't satisfy the active requirement and take no part in the duplicate or
    /// field checks.
    /// </summary>
    private static void ValidateShopPaymentMethods(
        ShopLegalEntityModel legalEntity,
        IReadOnlyList<ShopPaymentMethodModel> paymentMethods,
        List<ShopValidationIssueInfo> issues)
    {
        ShopPaymentMethodModel[] activePaymentMethods = paymentMethods.Where(method => method.IsActive).ToArray();
        if (activePaymentMethods.Length == 0)
        {
            AddShopValidationIssue(issues, "shop_payment_method_active_missing", "Mindestens eine aktive Zahlungsart muss angegeben werden", null, "shop_legal_entity", legalEntity.Id, "zp_shop_payment_methods_list", "zp_shop_payment_method_create");
            return;
        }

        // Duplicates are counted among active methods of one entity only; Anything may repeat.
        // Each repeated type yields a single issue, however many copies exist.
        foreach (ShopPaymentMethod paymentMethod in activePaymentMethods
            .Where(method => method.Type != ShopPaymentMethod.Anything)
            .GroupBy(method => method.Type)
            .Where(group => group.Count() > 1)
            .Select(group => group.Key))
        {
            AddShopValidationIssue(
                issues,
                code: "shop_payment_method_duplicate_type",
                title: $"Der Zahlungsart-Typ {paymentMethod} wurde mehrmals angegeben",
                description: null,
                targetKind: "shop_legal_entity",
                targetId: legalEntity.Id,
                relatedTool: "zp_shop_payment_methods_list",
                fixTool: "zp_shop_payment_method_update");
        }

        // Field checks still run for every active method, duplicates included. Two incomplete
        // active PayPal entries therefore give one duplicate issue plus two incomplete issues.
        foreach (ShopPaymentMethodModel paymentMethod in activePaymentMethods)
        {
            ValidateShopPaymentMethod(paymentMethod, issues);
        }
    }

    /// <summary>
    /// Chooses the required fields by Type. Cod and Collection need none, and Prepayment and
    /// Invoice share the bank-data check under different codes. Any type without its own case,
    /// Anything included, falls to the default branch and is reported as unrecognised.
    /// </summary>
    private static void ValidateShopPaymentMethod(ShopPaymentMethodModel paymentMethod, List<ShopValidationIssueInfo> issues)
    {
        int paymentMethodId = paymentMethod.Id.GetValueOrDefault();
        switch (paymentMethod.Type)
        {
            case ShopPaymentMethod.PayPal:
                // A blank value in any one of the three credentials is enough for a single issue,
                // and the issue does not say which field is blank.
                if (string.IsNullOrWhiteSpace(paymentMethod.PayPalApiUserName) ||
                    string.IsNullOrWhiteSpace(paymentMethod.PayPalApiPassword) ||
                    string.IsNullOrWhiteSpace(paymentMethod.PayPalSignature))
                {
                    AddShopValidationIssue(issues, "shop_payment_method_paypal_incomplete", "Zahlungsart-PayPal-Informationen müssen angegeben werden", null, "shop_payment_method", paymentMethodId, "zp_shop_payment_methods_list", "zp_shop_payment_method_update");
                }
                break;
            case ShopPaymentMethod.Stripe:
                if (string.IsNullOrWhiteSpace(paymentMethod.StripePublicApiKey) ||
                    string.IsNullOrWhiteSpace(paymentMethod.StripeApiKey))
                {
                    AddShopValidationIssue(issues, "shop_payment_method_stripe_incomplete", "Zahlungsart-Stripe-Informationen müssen angegeben werden", null, "shop_payment_method", paymentMethodId, "zp_shop_payment_methods_list", "zp_shop_payment_method_update");
                }
                break;
            case ShopPaymentMethod.Prepayment:
                ValidateShopPaymentMethodInvoiceFields(paymentMethod, "shop_payment_method_prepayment_incomplete", "Zahlungsart-Vorkasse-Informationen müssen angegeben werden", issues);
                break;
            case ShopPaymentMethod.Invoice:
                ValidateShopPaymentMethodInvoiceFields(paymentMethod, "shop_payment_method_invoice_incomplete", "Zahlungsart-Rechnungs-Informationen müssen angegeben werden", issues);
                break;
            case ShopPaymentMethod.Cod:
            case ShopPaymentMethod.Collection:
                break;
            default:
                AddShopValidationIssue(issues, "shop_payment_method_unknown_type", $"Der Zahlungsart-Typ {paymentMethod.Type} wird von der Validierung nicht erkannt", null, "shop_payment_method", paymentMethodId, "zp_shop_payment_methods_list", "zp_shop_payment_method_update");
                break;
        }
    }

    /// <summary>
    /// All three bank fields must be non-blank. The caller supplies the code and title, so
    /// Prepayment and Invoice keep separate issue codes while sharing this rule.
    /// </summary>
    private static void ValidateShopPaymentMethodInvoiceFields(
        ShopPaymentMethodModel paymentMethod,
        string code,
        string title,
        List<ShopValidationIssueInfo> issues)
    {
        if (string.IsNullOrWhiteSpace(paymentMethod.InvoiceIban) ||
            string.IsNullOrWhiteSpace(paymentMethod.InvoiceBic) ||
            string.IsNullOrWhiteSpace(paymentMethod.InvoiceBankName))
        {
            AddShopValidationIssue(issues, code, title, null, "shop_payment_method", paymentMethod.Id, "zp_shop_payment_methods_list", "zp_shop_payment_method_update");
        }
    }

    /// <summary>
    /// With no active set, the entity gets one issue targeted at the legal entity and the per-set
    /// checks are skipped. Otherwise each active set is checked on its own and targeted by its own
    /// Id.
    /// </summary>
    private static void ValidateShopShipmentCostSets(
        ShopLegalEntityModel legalEntity,
        IReadOnlyList<ShopShipmentCostSetModel> shipmentCostSets,
        List<ShopValidationIssueInfo> issues)
    {
        ShopShipmentCostSetModel[] activeSets = shipmentCostSets.Where(set => set.IsActive).ToArray();
        if (activeSets.Length == 0)
        {
            AddShopValidationIssue(issues, "shop_shipment_cost_set_active_missing", "Mindestens eine aktive Versandkosten-Definition muss angegeben werden", null, "shop_legal_entity", legalEntity.Id, "zp_shop_shipment_cost_sets_list", "zp_shop_shipment_cost_set_create");
            return;
        }

        foreach (ShopShipmentCostSetModel shipmentCostSet in activeSets)
        {
            // A catch-all set needs no country list. For any other set, a null or empty
            // CountryCodes is reported.
            if (!shipmentCostSet.IsCatchAllCountries &&
                (shipmentCostSet.CountryCodes == null || shipmentCostSet.CountryCodes.Count <= 0))
            {
                AddShopValidationIssue(issues, "shop_shipment_cost_set_countries_missing", "Versandkosten-Länder müssen definiert werden", null, "shop_shipment_cost_set", shipmentCostSet.Id, "zp_shop_shipment_cost_sets_list", "zp_shop_shipment_cost_set_update");
            }
            // A set whose cost rows are all inactive counts the same as one with no rows. This
            // issue points to the create tool, while the country issue points to the update tool.
            if (shipmentCostSet.ShipmentCosts == null ||
                !shipmentCostSet.ShipmentCosts.Any(cost => cost.IsActive))
            {
                AddShopValidationIssue(issues, "shop_shipment_cost_active_row_missing", "Mindestens ein aktiver Versandkosten-Bereich muss definiert werden", null, "shop_shipment_cost_set", shipmentCostSet.Id, "zp_shop_shipment_cost_sets_list", "zp_shop_shipment_cost_create");
            }
        }
    }

    /// <summary>
    /// Reads settings through GetAll(false) and examines only the first record, so any further
    /// records are not validated.
    /// </summary>
    private static void ValidateShopSettings(ShopContext context, List<ShopValidationIssueInfo> issues)
    {
        ShopSettingsController settingsController = new(context);
        ShopSettingsModel? settings = settingsController.GetAll(false).FirstOrDefault();
        // Without a settings record the field checks below have nothing to read, so one issue is
        // recorded and the method returns.
        if (settings == null)
        {
            AddShopValidationIssue(
                issues,
                code: "shop_settings_missing",
                title: "Shop-Einstellungen fehlen",
                description: "In der lokalen Shop-Datenbank wurde kein Settings-Datensatz gefunden.",
                targetKind: "shop_settings",
                targetId: null,
                relatedTool: "zp_shop_summary_get",
                fixTool: "zp_shop_settings_update");
            return;
        }

        if (string.IsNullOrWhiteSpace(settings.ShopName))
        {
            AddShopValidationIssue(issues, "shop_name_missing", "Shop-Name muss angegeben werden", null, "shop_settings", settings.Id, "zp_shop_summary_get", "zp_shop_settings_update");
        }
        // Missing and malformed addresses share one code. Which inputs count as valid is decided
        // by StringHelper.IsValidEMailAddress.
        if (!StringHelper.IsValidEMailAddress(settings.EMailAddress))
        {
            AddShopValidationIssue(
                issues,
                code: "shop_email_missing_or_invalid",
                title: "Shop-E-Mail muss angegeben werden",
                description: "Die Shop-E-Mail-Adresse fehlt oder ist ungültig.",
                targetKind: "shop_settings",
                targetId: settings.Id,
                relatedTool: "zp_shop_summary_get",
                fixTool: "zp_shop_settings_update");
        }
        // The single-line and multi-line owner addresses are checked separately, so filling in
        // only one still leaves an issue for the other.
        if (string.IsNullOrWhiteSpace(settings.OwnerPostalAddressSingleLine))
        {
            AddShopValidationIssue(issues, "shop_owner_postal_address_single_line_missing", "Adresse für Brieffenster muss angegeben werden", null, "shop_settings", settings.Id, "zp_shop_summary_get", "zp_shop_settings_update");
        }
        if (string.IsNullOrWhiteSpace(settings.OwnerPostalAddressMultiLine))
        {
            AddShopValidationIssue(issues, "shop_owner_postal_address_multi_line_missing", "Adresse für Rechnung muss angegeben werden", null, "shop_settings", settings.Id, "zp_shop_summary_get", "zp_shop_settings_update");
        }
    }
}
