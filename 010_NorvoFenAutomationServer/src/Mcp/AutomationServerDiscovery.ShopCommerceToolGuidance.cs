/*
 * Builds the discovery guidance for the shop commerce tools: discount vouchers, legal entities,
 * payment methods, shipment cost sets and their rows, shop texts, and global shop option values.
 * Each entry gives a tool name, a short title and a sentence on when to call it, followed by four
 * string lists: the situations for calling it, what it returns, the related tools, and the rules
 * or limits to observe. The entries form a chain of tool calls. A list tool confirms the shop is
 * enabled and supplies the IDs that the create, update and delete tools then need. This method is
 * one part of the partial discovery class.
 */
using System.Collections.Generic;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp
{
    public static partial class AutomationServerDiscovery
    {
        /// <summary>
        /// Builds a fresh list of new guidance records on every call, with nothing cached. Entries
        /// are grouped by entity, and within each group the list tool comes first, then create,
        /// update and delete. Tool names are cross-referenced only as plain strings in the
        /// related-tools lists and in the texts, and nothing here checks them. Renaming a tool
        /// therefore means editing every entry that mentions it. For example,
        /// zp_shop_discounts_list is referenced by all four discount mutation entries. Every delete
        /// entry states that confirmPermanentDelete=true is required, so any new delete tool added
        /// here should state that rule as well.
        /// </summary>
        private static IReadOnlyList<AutomationToolGuidance> CreateShopCommerceToolGuidance()
            =>
            [
                new AutomationToolGuidance(
                    "zp_shop_discounts_list",
                    "List shop discounts",
                    "Call this when you need shop discount voucher IDs, codes, amount modes, validity windows, usage limits, amounts, or article/category restrictions before discount mutations.",
                        [
                            "After zp_shop_summary_get shows enabled=true.",
                            "Before zp_shop_discount_update, zp_shop_discount_restrictions_update, or zp_shop_discount_delete.",
                            "When checking existing voucher codes before creating a new voucher."
                        ],
                        [
                            "Discount rows with id, code, amount_mode, active flag, valid-from/until data, usage limit, article_ids, category_ids, and amounts by currency.",
                            "Project summary and current shop summary."
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_articles_list",
                            "zp_shop_categories_list",
                            "zp_shop_discount_create",
                            "zp_shop_discount_update",
                            "zp_shop_discount_restrictions_update",
                            "zp_shop_discount_delete"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "Article/category voucher restrictions are ID lists; call article/category list tools before replacing them."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_discount_create",
                    "Create shop discount",
                    "Call this to create a basic shop discount voucher with code, amount, validity, and usage-limit data.",
                        [
                            "After zp_shop_discounts_list if a specific code should be checked first.",
                            "When automation needs to seed a simple voucher before later build/publish tooling."
                        ],
                        [
                            "The created discount row.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_discounts_list",
                            "zp_shop_discount_update",
                            "zp_shop_discount_restrictions_update",
                            "zp_shop_discount_delete"
                        ],
                        [
                            "Immediate shop HTML rendering is skipped in the AutomationServer; build/publish tooling must regenerate output later.",
                            "Use zp_shop_discount_restrictions_update afterwards for article/category restrictions."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_discount_update",
                    "Update shop discount",
                    "Call this to change a voucher's code, amount, amount mode, active flag, validity, or usage limit.",
                        [
                            "After zp_shop_discounts_list identified discountId.",
                            "When a simple voucher metadata change is needed."
                        ],
                        [
                            "The updated discount row.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_discounts_list",
                            "zp_shop_discount_restrictions_update",
                            "zp_shop_discount_delete"
                        ],
                        [
                            "Omitted optional fields remain unchanged.",
                            "The tool validates duplicate codes, positive amounts, percentage values <= 100, usage count, and date order.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_discount_restrictions_update",
                    "Update shop discount restrictions",
                    "Call this to replace the article and/or category restriction IDs for one voucher.",
                        [
                            "After zp_shop_discounts_list identified discountId.",
                            "After zp_shop_articles_list and/or zp_shop_categories_list identified target IDs.",
                            "When a voucher should apply only to specific articles or categories, or when existing restrictions should be cleared."
                        ],
                        [
                            "The updated discount row with article_ids and category_ids.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_discounts_list",
                            "zp_shop_articles_list",
                            "zp_shop_categories_list",
                            "zp_shop_discount_update",
                            "zp_shop_discount_delete"
                        ],
                        [
                            "Omit articleIds or categoryIds to keep that restriction kind unchanged.",
                            "Pass [] or the matching clear flag to remove all restrictions of one kind.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_discount_delete",
                    "Delete shop discount",
                    "Call this only after the exact discountId is known and the caller intentionally wants a permanent voucher delete.",
                        [
                            "After zp_shop_discounts_list identified the voucher.",
                            "When removing an obsolete voucher from the shop database."
                        ],
                        [
                            "The deleted discount row as deleted_discount.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with warnings about runtime delete behavior."
                        ],
                        [
                            "zp_shop_discounts_list",
                            "zp_shop_summary_get"
                        ],
                        [
                            "Requires confirmPermanentDelete=true.",
                            "Deletion is permanent."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_legal_entities_list",
                    "List shop legal entities",
                    "Call this when you need shop legal entity IDs, language/currency setup, VAT factors, or payment/shipment link counts before legal-entity mutations.",
                        [
                            "After zp_shop_summary_get shows enabled=true.",
                            "Before zp_shop_legal_entity_update, zp_shop_legal_entity_references_update, or zp_shop_legal_entity_delete.",
                            "Before later payment-method or shipment-cost-set tools that need a legalEntityId."
                        ],
                        [
                            "Legal entity rows with id, name, language/currency codes, number separators, VAT factors, legal page/file object IDs, and linked child counts.",
                            "Project summary and current shop summary."
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_payment_methods_list",
                            "zp_pages_list",
                            "zp_page_articles_list",
                            "zp_assets_list",
                            "zp_shop_legal_entity_create",
                            "zp_shop_legal_entity_update",
                            "zp_shop_legal_entity_references_update",
                            "zp_shop_legal_entity_delete"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "The tool reports only persisted legal entities and does not auto-create a default legal entity."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_legal_entity_create",
                    "Create shop legal entity",
                    "Call this to create a shop legal entity for a language/currency context before later payment or shipment configuration.",
                        [
                            "After zp_shop_legal_entities_list if existing languages should be checked first.",
                            "When automation needs a legalEntityId for later payment-method or shipment-cost-set tools."
                        ],
                        [
                            "The created legal entity row.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_legal_entities_list",
                            "zp_shop_payment_methods_list",
                            "zp_shop_legal_entity_references_update",
                            "zp_shop_legal_entity_update",
                            "zp_shop_legal_entity_delete"
                        ],
                        [
                            "Immediate shop HTML rendering is skipped in the AutomationServer; build/publish tooling must regenerate output later.",
                            "Use zp_shop_legal_entity_references_update after creation when page/article/file references should be resolved from numeric IDs.",
                            "Only one legal entity per language code is allowed by the current runtime model."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_legal_entity_update",
                    "Update shop legal entity",
                    "Call this to change legal entity metadata such as name, language/currency, number separators, VAT factors, or legal page/file references.",
                        [
                            "After zp_shop_legal_entities_list identified legalEntityId.",
                            "When payment/shipment tools need existing legal entity metadata corrected first."
                        ],
                        [
                            "The updated legal entity row.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_legal_entities_list",
                            "zp_shop_payment_methods_list",
                            "zp_shop_legal_entity_references_update",
                            "zp_shop_legal_entity_delete"
                        ],
                        [
                            "Omitted optional fields remain unchanged. Empty strings clear optional object-ID fields.",
                            "The tool validates required name/language/currency/separators and at least one selectable VAT factor.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_legal_entity_references_update",
                    "Update shop legal entity references",
                    "Call this to resolve and update the terms, revocation, shipment-cost, privacy, and order-email attachment references of one shop legal entity from numeric page/article/file asset IDs or oid:// values.",
                        [
                            "After zp_shop_legal_entities_list identified legalEntityId.",
                            "After zp_pages_list or zp_page_articles_list identified legal content IDs.",
                            "After zp_assets_list identified file assets for order email attachments."
                        ],
                        [
                            "The updated legal entity row with normalized oid:// references.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_legal_entities_list",
                            "zp_pages_list",
                            "zp_page_articles_list",
                            "zp_assets_list",
                            "zp_shop_legal_entity_update",
                            "zp_shop_legal_entity_delete"
                        ],
                        [
                            "For each reference pass exactly one of oid, pageId, articleId/fileAssetId, or the corresponding clear flag.",
                            "The tool validates that referenced pages/articles/files exist and stores normalized oid:// references.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_legal_entity_delete",
                    "Delete shop legal entity",
                    "Call this only after the exact legalEntityId is known and the caller intentionally wants a permanent legal entity delete.",
                        [
                            "After zp_shop_legal_entities_list identified the legal entity and its linked payment/shipment counts.",
                            "When removing an obsolete legal entity from the shop database."
                        ],
                        [
                            "The deleted legal entity row as deleted_legal_entity.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with warnings about child data deletion."
                        ],
                        [
                            "zp_shop_legal_entities_list",
                            "zp_shop_summary_get"
                        ],
                        [
                            "Requires confirmPermanentDelete=true. Refuses linked payment methods unless deletePaymentMethods=true. Refuses linked shipment cost sets unless deleteShipmentCostSets=true.",
                            "Deletion is permanent."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_payment_methods_list",
                    "List shop payment methods",
                    "Call this when you need payment method IDs, legal entity assignments, order positions, or sanitized payment configuration before payment mutations.",
                        [
                            "After zp_shop_summary_get shows enabled=true.",
                            "After zp_shop_legal_entities_list if you want to filter by one legalEntityId.",
                            "Before zp_shop_payment_method_update or zp_shop_payment_method_delete."
                        ],
                        [
                            "Payment method rows with id, legal_entity_id, name, type, active flag, order, surcharge, invoice fields, public API fields, and configured-secret booleans.",
                            "Project summary and current shop summary."
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_legal_entities_list",
                            "zp_shop_payment_method_create",
                            "zp_shop_payment_method_update",
                            "zp_shop_payment_method_delete"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "Secret values such as PayPal password/signature and Stripe secret key are never returned; only configured booleans are exposed."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_payment_method_create",
                    "Create shop payment method",
                    "Call this to create a payment method for an existing shop legal entity.",
                        [
                            "After zp_shop_legal_entities_list identified legalEntityId.",
                            "When automation needs to seed payment configuration before later build/publish tooling."
                        ],
                        [
                            "The created payment method row without secret values.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_payment_methods_list",
                            "zp_shop_legal_entities_list",
                            "zp_shop_payment_method_update",
                            "zp_shop_payment_method_delete"
                        ],
                        [
                            "Immediate shop HTML rendering is skipped in the AutomationServer; build/publish tooling must regenerate output later.",
                            "PayPal and Stripe secret values can be written but are never returned.",
                            "This basic tool does not validate remote provider credentials."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_payment_method_update",
                    "Update shop payment method",
                    "Call this to change a payment method's name, type, active flag, order, surcharge, invoice details, or provider keys.",
                        [
                            "After zp_shop_payment_methods_list identified paymentMethodId.",
                            "After zp_shop_legal_entities_list if the payment method should move to another legal entity."
                        ],
                        [
                            "The updated payment method row without secret values.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_payment_methods_list",
                            "zp_shop_legal_entities_list",
                            "zp_shop_payment_method_delete"
                        ],
                        [
                            "Omitted optional fields remain unchanged. Empty strings clear string fields and stored secrets.",
                            "The tool validates payment type, non-negative order/amount/due-days, and percentage surcharges <= 100.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_payment_method_delete",
                    "Delete shop payment method",
                    "Call this only after the exact paymentMethodId is known and the caller intentionally wants a permanent payment method delete.",
                        [
                            "After zp_shop_payment_methods_list identified the payment method.",
                            "When removing an obsolete payment method from the shop database."
                        ],
                        [
                            "The deleted payment method row as deleted_payment_method.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with warnings about permanent deletion."
                        ],
                        [
                            "zp_shop_payment_methods_list",
                            "zp_shop_summary_get"
                        ],
                        [
                            "Requires confirmPermanentDelete=true.",
                            "Deletion is permanent."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_shipment_cost_sets_list",
                    "List shop shipment cost sets",
                    "Call this when you need shipment cost set IDs, legal entity assignment, country coverage, or nested shipment cost rows before shipment mutations.",
                        [
                            "After zp_shop_summary_get shows enabled=true.",
                            "After zp_shop_legal_entities_list if you want to filter by one legalEntityId.",
                            "Before zp_shop_shipment_cost_set_update/delete or zp_shop_shipment_cost_update/delete."
                        ],
                        [
                            "Shipment cost sets with country_codes, catch-all flag, VAT selector, and nested shipment_costs.",
                            "Project summary and current shop summary."
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_legal_entities_list",
                            "zp_shop_shipment_cost_set_create",
                            "zp_shop_shipment_cost_create",
                            "zp_shop_shipment_cost_update",
                            "zp_shop_shipment_cost_delete"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "Country codes are stored as uppercase strings; provider-specific shipping integrations are not part of this basic local shop model."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_shipment_cost_set_create",
                    "Create shop shipment cost set",
                    "Call this to create a country group/fallback set for shipment costs under an existing shop legal entity.",
                        [
                            "After zp_shop_legal_entities_list identified legalEntityId.",
                            "Before zp_shop_shipment_cost_create if a target set is missing."
                        ],
                        [
                            "The created shipment cost set.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata."
                        ],
                        [
                            "zp_shop_shipment_cost_sets_list",
                            "zp_shop_shipment_cost_create",
                            "zp_shop_shipment_cost_set_update",
                            "zp_shop_shipment_cost_set_delete"
                        ],
                        [
                            "Requires countryCodes unless isCatchAllCountries=true.",
                            "Refuses country codes already used by another non-catch-all set of the same legal entity.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_shipment_cost_set_update",
                    "Update shop shipment cost set",
                    "Call this to change a shipment cost set's name, active flag, order, VAT selector, catch-all flag, country codes, or legal entity assignment.",
                        [
                            "After zp_shop_shipment_cost_sets_list identified shipmentCostSetId.",
                            "After zp_shop_legal_entities_list if moving the set to another legal entity."
                        ],
                        [
                            "The updated shipment cost set including nested rows.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata."
                        ],
                        [
                            "zp_shop_shipment_cost_sets_list",
                            "zp_shop_shipment_cost_set_delete"
                        ],
                        [
                            "Omitted optional fields remain unchanged.",
                            "countryCodes replaces the complete country list when supplied.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_shipment_cost_set_delete",
                    "Delete shop shipment cost set",
                    "Call this only after the exact shipmentCostSetId is known and the caller intentionally wants a permanent set delete.",
                        [
                            "After zp_shop_shipment_cost_sets_list identified the set and contained row count."
                        ],
                        [
                            "The deleted shipment cost set as deleted_shipment_cost_set.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata."
                        ],
                        [
                            "zp_shop_shipment_cost_sets_list",
                            "zp_shop_summary_get"
                        ],
                        [
                            "Requires confirmPermanentDelete=true. Refuses contained shipment cost rows unless deleteShipmentCosts=true.",
                            "Deletion is permanent."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_shipment_cost_create",
                    "Create shop shipment cost row",
                    "Call this to create one price-based or weight-based shipment cost row inside a shipment cost set.",
                        [
                            "After zp_shop_shipment_cost_sets_list identified shipmentCostSetId.",
                            "When a set exists but needs concrete price/weight bands."
                        ],
                        [
                            "The created shipment cost row.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata."
                        ],
                        [
                            "zp_shop_shipment_cost_sets_list",
                            "zp_shop_shipment_cost_update",
                            "zp_shop_shipment_cost_delete"
                        ],
                        [
                            "PriceBased rows require endOrderPrice > startOrderPrice. WeightBased rows require endWeight > startWeight.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_shipment_cost_update",
                    "Update shop shipment cost row",
                    "Call this to change one shipment cost row's name, kind, active flag, amount, free-shipping flag, or price/weight bounds.",
                        [
                            "After zp_shop_shipment_cost_sets_list identified shipmentCostId.",
                            "When adjusting one concrete shipment band."
                        ],
                        [
                            "The updated shipment cost row.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata."
                        ],
                        [
                            "zp_shop_shipment_cost_sets_list",
                            "zp_shop_shipment_cost_delete"
                        ],
                        [
                            "Omitted optional fields remain unchanged.",
                            "Bounds must match the selected kind.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_shipment_cost_delete",
                    "Delete shop shipment cost row",
                    "Call this only after the exact shipmentCostId is known and the caller intentionally wants a permanent row delete.",
                        [
                            "After zp_shop_shipment_cost_sets_list identified the nested shipment cost row."
                        ],
                        [
                            "The deleted shipment cost row as deleted_shipment_cost.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata."
                        ],
                        [
                            "zp_shop_shipment_cost_sets_list",
                            "zp_shop_summary_get"
                        ],
                        [
                            "Requires confirmPermanentDelete=true.",
                            "Deletion is permanent."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_texts_list",
                    "List shop texts",
                    "Call this when you need known shop text keys, installed defaults, effective language values, or stored overrides before changing shop texts.",
                        [
                            "After zp_shop_summary_get shows enabled=true.",
                            "Before zp_shop_text_update.",
                            "When comparing current shop text overrides against installed defaults."
                        ],
                        [
                            "Known shop text rows with key, category, description, kind, default values, and per-language value/default/effective_value/is_customized.",
                            "Project summary and current shop summary."
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_text_update"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "Only known text keys from the installed shop text catalog are listed; arbitrary custom keys are not part of this tool."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_text_update",
                    "Update shop text override",
                    "Call this to set or reset one language-specific override for a known shop text key.",
                        [
                            "After zp_shop_texts_list identified the key and language.",
                            "When automation must customize checkout, mail, or backend text snippets.",
                            "When removing a custom text override by setting resetToDefault=true."
                        ],
                        [
                            "The updated shop text row for the requested language.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_texts_list",
                            "zp_shop_summary_get"
                        ],
                        [
                            "Omitted value is allowed only with resetToDefault=true.",
                            "Values equal to the installed default are stored as no override.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_option_values_list",
                    "List shop option values",
                    "Call this when you need typed global shop option values, defaults, effective values, or stored overrides before changing shop settings.",
                        [
                            "After zp_shop_summary_get shows enabled=true.",
                            "Before zp_shop_option_value_update.",
                            "When comparing current global shop configuration overrides against installed defaults."
                        ],
                        [
                            "Known shop option value rows with key, category, description, kind, value/default/effective_value/is_customized, integer bounds, validation metadata, and allowed list values.",
                            "Project summary and current shop summary.",
                            "Password values are returned only as configured flags, never as plaintext or encoded text."
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_option_value_update"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "Only known option value keys from the installed shop option catalog are listed; arbitrary custom keys are not part of this tool.",
                            "Password fields are write-only from the automation contract."
                        ]),
                new AutomationToolGuidance(
                    "zp_shop_option_value_update",
                    "Update shop option value override",
                    "Call this to set or reset one typed global shop option value override for a known key.",
                        [
                            "After zp_shop_option_values_list identified the key, kind, and allowed list values.",
                            "When automation must change global shop settings such as view, email, export, tracking, or backend options.",
                            "When removing a custom shop option override by setting resetToDefault=true."
                        ],
                        [
                            "The updated shop option value row.",
                            "Project and shop summary after the mutation.",
                            "Mutation metadata with changed fields and warnings."
                        ],
                        [
                            "zp_shop_option_values_list",
                            "zp_shop_summary_get"
                        ],
                        [
                            "Omitted value is allowed only with resetToDefault=true.",
                            "Boolean, integer, and list values are validated against the known option value metadata.",
                            "Password values can be set or reset but are never returned.",
                            "Immediate shop HTML rendering is skipped in the AutomationServer."
                        ])
            ];
    }
}
