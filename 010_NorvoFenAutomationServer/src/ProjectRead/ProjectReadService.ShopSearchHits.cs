/*
 * Gathers search hits from a project's shop data and adds two helpers for checking web addresses,
 * plus a read of the project's settings. AddShopSearchHits reads six kinds of shop records from
 * one ShopContext: categories, articles, discounts, legal entities, payment methods and shipment
 * cost sets. It turns each record into its Info form and flattens it into named field/value pairs.
 * Each record is then handed to AddSearchHitIfMatching together with the query and its terms, and
 * any hits go into the caller's collection. GetProjectSettings opens the project read-only and
 * wraps its settings with tool metadata.
 */
using System;
using System.Collections.Generic;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Appends to the caller's hits collection and never clears it. Records are offered in a fixed
    /// order of sections (categories, articles, discounts, legal entities, payment methods,
    /// shipment cost sets), and within each section by ascending Id. Whether a record becomes a hit
    /// is left to AddSearchHitIfMatching.
    /// </summary>
    private static void AddShopSearchHits(ICollection<ProjectSearchHitInfo> hits, WebProject project, string normalizedQuery, IReadOnlyList<string> terms)
    {
        // Every controller below is built on this one context, so all six sections read from the
        // same shop.
        ShopContext shopContext = EnsureReadableShop(project);
        ShopCategoryController categoryController = new(shopContext);
        // Created before the category loop because ToShopCategoryInfo takes it, and reused later
        // to read the article-category links.
        ShopArticlesCategoriesController articlesCategoriesController = new(shopContext);

        // A missing Id sorts as 0. OrderBy is stable, so records with equal keys keep the order
        // GetAll returned them in.
        foreach (ShopCategoryModel category in categoryController.GetAll(readCache: true).OrderBy(category => category.Id.GetValueOrDefault()))
        {
            ShopCategoryInfo categoryInfo = ToShopCategoryInfo(category, categoryController, articlesCategoriesController);
            // The title is the first language entry whose Name is not blank, falling back to the
            // slug. For example, languages [de: "", en: "Shoes"] give "Shoes"; if no language has
            // a name, the slug is used.
            string? title = categoryInfo.Languages.FirstOrDefault(language => !string.IsNullOrWhiteSpace(language.Name))?.Name ?? categoryInfo.Slug;
            List<(string Field, string Value)> fields = new List<(string Field, string Value)>
            {
                ("slug", categoryInfo.Slug),
                ("image_oid", categoryInfo.ImageOid)
            };

            // Adds four fields per language, each keyed with its language code, such as
            // "languages.en.name". A category with two languages therefore yields 2 + 8 = 10
            // fields.
            fields.AddRange(categoryInfo.Languages.SelectMany(language => new[]
            {
                ($"languages.{language.LanguageCode}.name", language.Name),
                ($"languages.{language.LanguageCode}.description", language.Description),
                ($"languages.{language.LanguageCode}.seo_name", language.SeoName),
                ($"languages.{language.LanguageCode}.seo_description", language.SeoDescription)
            }));

            // Id and title are each passed twice, and the seven nulls fill slots that shop records
            // do not use. "zp_shop_categories_list" names the list tool for this record type.
            AddSearchHitIfMatching(
                hits,
                "shop",
                "shop_category",
                categoryInfo.Id,
                null,
                title,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                categoryInfo.Id,
                title,
                "zp_shop_categories_list",
                fields,
                normalizedQuery,
                terms);
        }

        ShopArticleController articleController = new(shopContext);
        // The link table is read once, with readCache: false unlike the other GetAll calls, and
        // shared by every ToShopArticleInfo call instead of being looked up per article.
        ShopArticlesCategoriesModel[] articleCategories = articlesCategoriesController.GetAll(readCache: false);
        foreach (ShopArticleModel article in articleController.GetAll(readCache: true).OrderBy(article => article.Id.GetValueOrDefault()))
        {
            ShopArticleInfo articleInfo = ToShopArticleInfo(article, articleCategories);
            // Same title rule as for categories, but the fallback is the article number.
            string? title = articleInfo.Languages.FirstOrDefault(language => !string.IsNullOrWhiteSpace(language.Name))?.Name ?? articleInfo.Number;
            // Four base fields plus five per language, so an article with one language carries 9
            // fields.
            List<(string Field, string Value)> fields = new List<(string Field, string Value)>
            {
                ("number", articleInfo.Number),
                ("vendor", articleInfo.Vendor),
                ("ean", articleInfo.Ean),
                ("slug", articleInfo.Slug)
            };

            fields.AddRange(articleInfo.Languages.SelectMany(language => new[]
            {
                ($"languages.{language.LanguageCode}.name", language.Name),
                ($"languages.{language.LanguageCode}.short_description", language.ShortDescription),
                ($"languages.{language.LanguageCode}.description", language.Description),
                ($"languages.{language.LanguageCode}.seo_name", language.SeoName),
                ($"languages.{language.LanguageCode}.seo_description", language.SeoDescription)
            }));

            AddSearchHitIfMatching(
                hits,
                "shop",
                "shop_article",
                articleInfo.Id,
                null,
                title,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                articleInfo.Id,
                title,
                "zp_shop_articles_list",
                fields,
                normalizedQuery,
                terms);
        }

        ShopDiscountController discountController = new(shopContext);
        // Records are sorted by the model Id before conversion, so the Info objects come out in Id
        // order.
        foreach (ShopDiscountInfo discount in discountController.GetAll(readCache: true)
                     .OrderBy(discount => discount.Id.GetValueOrDefault())
                     .Select(ToShopDiscountInfo))
        {
            // Unlike the other record types, discounts fill the fifth argument with the code, and
            // the code also serves as the title.
            AddSearchHitIfMatching(
                hits,
                "shop",
                "shop_discount",
                discount.Id,
                discount.Code,
                discount.Code,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                discount.Id,
                discount.Code,
                "zp_shop_discounts_list",
                new[]
                {
                    ("code", discount.Code),
                    ("amount_mode", discount.AmountMode)
                },
                normalizedQuery,
                terms);
        }

        ShopLegalEntityController legalEntityController = new(shopContext);
        foreach (ShopLegalEntityInfo legalEntity in legalEntityController.GetAll(readCache: true)
                     .OrderBy(entity => entity.Id.GetValueOrDefault())
                     .Select(ToShopLegalEntityInfo))
        {
            // The page oid fields make a search for a page oid find the legal entity that refers
            // to that page.
            AddSearchHitIfMatching(
                hits,
                "shop",
                "shop_legal_entity",
                legalEntity.Id,
                null,
                legalEntity.Name,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                legalEntity.Id,
                legalEntity.Name,
                "zp_shop_legal_entities_list",
                new[]
                {
                    ("name", legalEntity.Name),
                    ("language_code", legalEntity.LanguageCode),
                    ("currency_code", legalEntity.CurrencyCode),
                    ("agb_page_oid", legalEntity.AgbPageOid),
                    ("revocation_page_oid", legalEntity.RevocationPageOid),
                    ("shipment_costs_page_oid", legalEntity.ShipmentCostsPageOid),
                    ("privacy_page_oid", legalEntity.PrivacyPageOid)
                },
                normalizedQuery,
                terms);
        }

        ShopPaymentMethodController paymentMethodController = new(shopContext);
        foreach (ShopPaymentMethodInfo paymentMethod in paymentMethodController.GetAll(readCache: true)
                     .OrderBy(method => method.Id.GetValueOrDefault())
                     .Select(ToShopPaymentMethodInfo))
        {
            // The legal entity name is searchable here, so a query for an entity's name also
            // matches the payment methods tied to it.
            AddSearchHitIfMatching(
                hits,
                "shop",
                "shop_payment_method",
                paymentMethod.Id,
                null,
                paymentMethod.Name,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                paymentMethod.Id,
                paymentMethod.Name,
                "zp_shop_payment_methods_list",
                new[]
                {
                    ("name", paymentMethod.Name),
                    ("type", paymentMethod.Type),
                    ("legal_entity_name", paymentMethod.LegalEntityName),
                    ("additional_details", paymentMethod.AdditionalDetails),
                    ("payment_instructions", paymentMethod.PaymentInstructions),
                    ("invoice_bank_name", paymentMethod.InvoiceBankName)
                },
                normalizedQuery,
                terms);
        }

        ShopShipmentCostSetController shipmentCostSetController = new(shopContext);
        foreach (ShopShipmentCostSetInfo shipmentCostSet in shipmentCostSetController.GetAll(readCache: true)
                     .OrderBy(set => set.Id.GetValueOrDefault())
                     .Select(ToShopShipmentCostSetInfo))
        {
            // Country codes are joined with spaces into one value; for example, ["DE", "AT"]
            // becomes "DE AT", so each code can still match a term.
            List<(string Field, string Value)> fields = new List<(string Field, string Value)>
            {
                ("name", shipmentCostSet.Name),
                ("legal_entity_name", shipmentCostSet.LegalEntityName),
                ("country_codes", string.Join(" ", shipmentCostSet.CountryCodes))
            };

            // Keys use each cost's Id, such as "shipment_costs.7.kind", which keeps same-named
            // fields of different costs in the set apart.
            fields.AddRange(shipmentCostSet.ShipmentCosts.SelectMany(cost => new[]
            {
                ($"shipment_costs.{cost.Id}.name", cost.Name),
                ($"shipment_costs.{cost.Id}.kind", cost.Kind),
                ($"shipment_costs.{cost.Id}.amount_mode", cost.AmountMode)
            }));

            AddSearchHitIfMatching(
                hits,
                "shop",
                "shop_shipment_cost_set",
                shipmentCostSet.Id,
                null,
                shipmentCostSet.Name,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                shipmentCostSet.Id,
                shipmentCostSet.Name,
                "zp_shop_shipment_cost_sets_list",
                fields,
                normalizedQuery,
                terms);
        }
    }

    private static bool IsValidAutomationWwwAddress(string wwwAddress)
    {
        string normalized = NormalizeAutomationWwwAddress(wwwAddress);
        return Uri.TryCreate(normalized, UriKind.Absolute, out Uri? uri)
            && (uri.Scheme.Equals(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase)
                || uri.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
            && !string.IsNullOrWhiteSpace(uri.Host)
            && uri.Host.Contains('.');
    }

    private static string NormalizeAutomationWwwAddress(string wwwAddress)
    {
        return wwwAddress.Length > 0
            && !wwwAddress.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
            && !wwwAddress.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                ? "http://" + wwwAddress
                : wwwAddress;
    }

    /// <summary>
    /// Opens the project read-only, and the callback receives both the loaded project and its
    /// resolved path. The result combines tool metadata (name, description, next steps, related
    /// tools, notes), the project info built from the path, and the settings converted by
    /// ToProjectSettingsInfo.
    /// </summary>
    public ProjectSettingsResult GetProjectSettings(string projectPath)
    {
        // The notes in the metadata state what this tool leaves out: the writable display name,
        // the publish destination, and the details of robots.txt, which are pointed to other
        // tools.
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
            new ProjectSettingsResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_settings_get",
                    "Use this result before changing website-level project settings. It returns common general settings through the runtime settings model without exposing local user secrets.",
                    new[]
                    {
                        "Call zp_project_settings_update to change supported values.",
                        "Call zp_project_robots_txt_get when additional robots.txt lines or delete-pending state are relevant.",
                        "Call zp_build_website afterwards when output should reflect changed generation flags."
                    },
                    new[]
                    {
                        "zp_project_settings_update",
                        "zp_project_robots_txt_get",
                        "zp_project_info",
                        "zp_build_website",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "The project display name is not writable here because it is backed by the project configuration file rather than the general settings XML.",
                        "This tool does not read publish destination settings; use zp_publish_settings_get for that.",
                        "Use zp_project_robots_txt_get/update for robots.txt additional lines and delete-pending state."
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToProjectSettingsInfo(project)));
    }
}
