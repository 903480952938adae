/*
 * Exposes a NorvoFen project's shop discounts, legal entities, option values, payment methods and
 * remote orders as MCP tools. Each tool is a static method on this partial class that passes its
 * arguments straight to the matching ProjectReadService method and returns that method's result
 * unchanged. The McpServerTool attributes give each tool its public name and its read-only,
 * idempotent and open-world hints, and the Description attributes supply the text clients see for
 * each tool and parameter. The ProjectReadService parameter is filled from the server's services,
 * not from the caller's arguments, so each tool's input starts at projectPath. The class holds no
 * fields, and no wrapper changes a null, an empty string or a default before forwarding it.
 */
using System.ComponentModel;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp
{
    public sealed partial class NorvoFenProjectTools
    {
        /// <summary>
        /// Forwards every field by name, so reordering the service method's parameters cannot
        /// silently swap values; the other tools here forward by position. Each optional field
        /// defaults to null, and the wrapper keeps null separate from a given value, including
        /// false and zero. The link between usageCount and limitCount that the Description mentions
        /// is not applied here, so it happens after this call. Idempotent=true tells clients that
        /// repeating the same call should leave the same end state. Example: passing only
        /// discountId=7 and isActive=false forwards 7, nine nulls and false.
        /// </summary>
        [McpServerTool(Name = "zp_shop_discount_update", Title = "Update a NorvoFen shop discount", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Updates basic shop discount voucher metadata. Omitted optional fields remain unchanged; use zp_shop_discount_restrictions_update for article/category restrictions.")]
        public static ShopDiscountMutationResult UpdateShopDiscount(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop discount ID returned by zp_shop_discounts_list.")]
            int discountId,
            [Description("Optional new voucher code. Omit to leave unchanged.")]
            string? code = null,
            [Description("Optional new voucher amount for the selected/default currency. Omit to leave unchanged.")]
            decimal? amount = null,
            [Description("Optional amount mode. Use 'Percentage' or 'Absolute'.")]
            string? amountMode = null,
            [Description("Optional currency code for amount updates. Omit to use the shop default currency.")]
            string? currencyCode = null,
            [Description("Optional active flag. Omit to leave unchanged.")]
            bool? isActive = null,
            [Description("Optional valid-from date, preferably yyyy-MM-dd. Omit to leave unchanged.")]
            string? validFrom = null,
            [Description("Optional valid-until date, preferably yyyy-MM-dd. Omit to leave unchanged.")]
            string? validUntil = null,
            [Description("Optional no-end-date flag. Omit to leave unchanged.")]
            bool? noEndDate = null,
            [Description("Optional usage-limit flag. Omit to leave unchanged.")]
            bool? limitCount = null,
            [Description("Optional allowed usage count. Setting a positive value also enables limitCount.")]
            int? usageCount = null)
            => projectReadService.UpdateShopDiscount(
                projectPath,
                discountId,
                code: code,
                amount: amount,
                amountMode: amountMode,
                currencyCode: currencyCode,
                isActive: isActive,
                validFrom: validFrom,
                validUntil: validUntil,
                noEndDate: noEndDate,
                limitCount: limitCount,
                usageCount: usageCount);

        /// <summary>
        /// articleIds and categoryIds are both int[]? and sit side by side in the positional call,
        /// so swapping them in either signature would still compile and exchange article and
        /// category restrictions. Null and an empty array mean different things in the Description
        /// (keep versus remove), and the wrapper passes each one through exactly as received. If a
        /// clear flag is true and an array is also given, the service decides the outcome, not this
        /// method. Example: articleIds=[3,5] with everything else omitted forwards [3,5], null,
        /// false, false.
        /// </summary>
        [McpServerTool(Name = "zp_shop_discount_restrictions_update", Title = "Update NorvoFen shop discount restrictions", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Replaces the article/category restrictions for one shop discount voucher. Omit a restriction kind to keep it unchanged; pass an empty array or the matching clear flag to remove it.")]
        public static ShopDiscountMutationResult UpdateShopDiscountRestrictions(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop discount ID returned by zp_shop_discounts_list.")]
            int discountId,
            [Description("Optional replacement article IDs returned by zp_shop_articles_list. Omit to keep article restrictions unchanged; pass [] to remove them.")]
            int[]? articleIds = null,
            [Description("Optional replacement category IDs returned by zp_shop_categories_list. Omit to keep category restrictions unchanged; pass [] to remove them.")]
            int[]? categoryIds = null,
            [Description("Set true to remove all article restrictions when sending empty arrays is inconvenient.")]
            bool clearArticleRestrictions = false,
            [Description("Set true to remove all category restrictions when sending empty arrays is inconvenient.")]
            bool clearCategoryRestrictions = false)
            => projectReadService.UpdateShopDiscountRestrictions(
                projectPath,
                discountId,
                articleIds,
                categoryIds,
                clearArticleRestrictions,
                clearCategoryRestrictions);

        /// <summary>
        /// Idempotent=false tells clients not to expect the same result from a repeated call, which
        /// fits a permanent delete. confirmPermanentDelete defaults to false, so a caller who
        /// leaves it out forwards false. The confirmation check itself belongs to
        /// ProjectReadService.DeleteShopDiscount, because this wrapper passes the flag and
        /// discountId on without inspecting them. Zero or negative IDs reach the service unchanged.
        /// </summary>
        [McpServerTool(Name = "zp_shop_discount_delete", Title = "Delete a NorvoFen shop discount", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
        [Description("Permanently deletes a shop discount voucher through the runtime shop model. Refuses deletion unless confirmPermanentDelete is true.")]
        public static ShopDiscountMutationResult DeleteShopDiscount(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop discount ID returned by zp_shop_discounts_list.")]
            int discountId,
            [Description("Set true to confirm permanent deletion without UI recycler.")]
            bool confirmPermanentDelete = false)
            => projectReadService.DeleteShopDiscount(projectPath, discountId, confirmPermanentDelete);

        /// <summary>
        /// ReadOnly=true and Idempotent=true mark this tool as a pure local read, and
        /// OpenWorld=false marks it as confined to the project. Its only input is projectPath. The
        /// IDs in its ShopLegalEntitiesListResult are the legalEntityId inputs that the legal
        /// entity update, delete and references tools expect, and the inputs the payment method
        /// tools use to filter or assign. That dependency is why the Description asks callers to
        /// run this tool before payment or shipment mutations.
        /// </summary>
        [McpServerTool(Name = "zp_shop_legal_entities_list", Title = "List NorvoFen shop legal entities", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Lists shop legal entities with IDs, language/currency configuration, VAT factors, legal-page object IDs, and linked payment/shipment counts. Call this before payment or shipment mutations.")]
        public static ShopLegalEntitiesListResult ListShopLegalEntities(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath)
            => projectReadService.ListShopLegalEntities(projectPath);

        /// <summary>
        /// Forwards thirteen values by position in declared order. The four locale strings are
        /// adjacent string? parameters, and so are the six object IDs after vatFactors, so swapping
        /// two of them in either signature would compile and store, for example, the privacy page
        /// as the terms page. Only name has no default. Every other field defaults to null, which
        /// the Description maps to the shop default rather than a blank. The difference between
        /// null and an empty object ID passes through untouched, so the service decides how
        /// clearing works. Idempotent=false because each call creates a record.
        /// </summary>
        [McpServerTool(Name = "zp_shop_legal_entity_create", Title = "Create a NorvoFen shop legal entity", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
        [Description("Creates a shop legal entity through the runtime shop model. The shop must already be enabled. For page/article/file references from numeric CMS IDs prefer zp_shop_legal_entity_references_update after creation.")]
        public static ShopLegalEntityMutationResult CreateShopLegalEntity(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Required legal entity display name.")]
            string name,
            [Description("Optional language code such as DE or EN. Omit to use the shop default language.")]
            string? languageCode = null,
            [Description("Optional currency code such as EUR. Omit to use the shop default currency.")]
            string? currencyCode = null,
            [Description("Optional decimal separator, usually comma or period. Omit to use the shop default.")]
            string? decimalSeparator = null,
            [Description("Optional thousands separator, usually period or comma. Omit to use the shop default.")]
            string? thousandsSeparator = null,
            [Description("Optional VAT factors such as 0.19 and 0.07. Omit to use the first shop default VAT factor.")]
            decimal[]? vatFactors = null,
            [Description("Optional page object ID for terms and conditions. Pass empty string to clear.")]
            string? agbPageOid = null,
            [Description("Optional page object ID for revocation/cancellation policy. Pass empty string to clear.")]
            string? revocationPageOid = null,
            [Description("Optional page object ID for shipment costs. Pass empty string to clear.")]
            string? shipmentCostsPageOid = null,
            [Description("Optional page object ID for privacy policy. Pass empty string to clear.")]
            string? privacyPageOid = null,
            [Description("Optional first file object ID for order email attachments. Pass empty string to clear.")]
            string? emailAttachment01FileOid = null,
            [Description("Optional second file object ID for order email attachments. Pass empty string to clear.")]
            string? emailAttachment02FileOid = null)
            => projectReadService.CreateShopLegalEntity(
                projectPath,
                name,
                languageCode,
                currencyCode,
                decimalSeparator,
                thousandsSeparator,
                vatFactors,
                agbPageOid,
                revocationPageOid,
                shipmentCostsPageOid,
                privacyPageOid,
                emailAttachment01FileOid,
                emailAttachment02FileOid);

        /// <summary>
        /// Uses the same positional forwarding as creation, but with legalEntityId second and null
        /// meaning "leave unchanged" rather than "use the shop default". The twelve optional fields
        /// are five strings, then vatFactors, then six object-ID strings, all of matching types
        /// within each run. vatFactors replaces the whole list, and this wrapper does not merge a
        /// partial array. Example: legalEntityId=2 with currencyCode="EUR" forwards projectPath, 2,
        /// null, null, "EUR", then nine nulls.
        /// </summary>
        [McpServerTool(Name = "zp_shop_legal_entity_update", Title = "Update a NorvoFen shop legal entity", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Updates shop legal entity metadata. Omitted optional fields remain unchanged; pass empty strings to clear optional object-ID fields.")]
        public static ShopLegalEntityMutationResult UpdateShopLegalEntity(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop legal entity ID returned by zp_shop_legal_entities_list.")]
            int legalEntityId,
            [Description("Optional legal entity display name. Omit to leave unchanged.")]
            string? name = null,
            [Description("Optional language code such as DE or EN. Omit to leave unchanged.")]
            string? languageCode = null,
            [Description("Optional currency code such as EUR. Omit to leave unchanged.")]
            string? currencyCode = null,
            [Description("Optional decimal separator, usually comma or period. Omit to leave unchanged.")]
            string? decimalSeparator = null,
            [Description("Optional thousands separator, usually period or comma. Omit to leave unchanged.")]
            string? thousandsSeparator = null,
            [Description("Optional complete VAT factor replacement array, such as 0.19 and 0.07. Omit to leave unchanged.")]
            decimal[]? vatFactors = null,
            [Description("Optional page object ID for terms and conditions. Pass empty string to clear.")]
            string? agbPageOid = null,
            [Description("Optional page object ID for revocation/cancellation policy. Pass empty string to clear.")]
            string? revocationPageOid = null,
            [Description("Optional page object ID for shipment costs. Pass empty string to clear.")]
            string? shipmentCostsPageOid = null,
            [Description("Optional page object ID for privacy policy. Pass empty string to clear.")]
            string? privacyPageOid = null,
            [Description("Optional first file object ID for order email attachments. Pass empty string to clear.")]
            string? emailAttachment01FileOid = null,
            [Description("Optional second file object ID for order email attachments. Pass empty string to clear.")]
            string? emailAttachment02FileOid = null)
            => projectReadService.UpdateShopLegalEntity(
                projectPath,
                legalEntityId,
                name,
                languageCode,
                currencyCode,
                decimalSeparator,
                thousandsSeparator,
                vatFactors,
                agbPageOid,
                revocationPageOid,
                shipmentCostsPageOid,
                privacyPageOid,
                emailAttachment01FileOid,
                emailAttachment02FileOid);

        /// <summary>
        /// confirmPermanentDelete, deletePaymentMethods and deleteShipmentCostSets are three
        /// adjacent bools forwarded by position. A reordering in either signature would still
        /// compile and change which permission is granted. All three default to false, so any flag
        /// a caller omits is forwarded as false. The linked payment and shipment counts from
        /// zp_shop_legal_entities_list tell a caller whether the two extra flags matter before
        /// making this call.
        /// </summary>
        [McpServerTool(Name = "zp_shop_legal_entity_delete", Title = "Delete a NorvoFen shop legal entity", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
        [Description("Permanently deletes a shop legal entity. Refuses deletion unless confirmPermanentDelete is true and linked payment/shipment data is explicitly allowed.")]
        public static ShopLegalEntityMutationResult DeleteShopLegalEntity(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop legal entity ID returned by zp_shop_legal_entities_list.")]
            int legalEntityId,
            [Description("Set true to confirm permanent deletion without UI recycler.")]
            bool confirmPermanentDelete = false,
            [Description("Set true to allow deleting linked payment methods with the legal entity.")]
            bool deletePaymentMethods = false,
            [Description("Set true to allow deleting linked shipment cost sets with the legal entity.")]
            bool deleteShipmentCostSets = false)
            => projectReadService.DeleteShopLegalEntity(projectPath, legalEntityId, confirmPermanentDelete, deletePaymentMethods, deleteShipmentCostSets);

        /// <summary>
        /// Each of the four page references has four inputs: a raw oid string, a page ID, an
        /// article ID and a clear flag. Each of the two attachments has three: an oid string, a
        /// file asset ID and a clear flag. All twenty-two are forwarded by position in that grouped
        /// order. Within each page group, the page ID and article ID are adjacent int? values, so
        /// swapping them would compile. The wrapper does not check that only one source is given
        /// per reference, so precedence is decided in the service. Example: agbPageId=12 alone
        /// forwards null, 12, null, false for the terms group and defaults for every other group.
        /// </summary>
        [McpServerTool(Name = "zp_shop_legal_entity_references_update", Title = "Update NorvoFen shop legal entity references", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Updates only the legal page/article references and order-email attachment file references of a shop legal entity. Accepts raw oid values or numeric page/article/file asset IDs from the other list tools and resolves them to oid:// references.")]
        public static ShopLegalEntityMutationResult UpdateShopLegalEntityReferences(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop legal entity ID returned by zp_shop_legal_entities_list.")]
            int legalEntityId,
            [Description("Optional page/article object ID for terms and conditions.")]
            string? agbPageOid = null,
            [Description("Optional page ID from zp_pages_list for terms and conditions.")]
            int? agbPageId = null,
            [Description("Optional article ID from zp_page_articles_list for terms and conditions.")]
            int? agbArticleId = null,
            [Description("Set true to clear the terms and conditions reference.")]
            bool clearAgbPage = false,
            [Description("Optional page/article object ID for revocation/cancellation policy.")]
            string? revocationPageOid = null,
            [Description("Optional page ID from zp_pages_list for revocation/cancellation policy.")]
            int? revocationPageId = null,
            [Description("Optional article ID from zp_page_articles_list for revocation/cancellation policy.")]
            int? revocationArticleId = null,
            [Description("Set true to clear the revocation/cancellation policy reference.")]
            bool clearRevocationPage = false,
            [Description("Optional page/article object ID for shipment costs.")]
            string? shipmentCostsPageOid = null,
            [Description("Optional page ID from zp_pages_list for shipment costs.")]
            int? shipmentCostsPageId = null,
            [Description("Optional article ID from zp_page_articles_list for shipment costs.")]
            int? shipmentCostsArticleId = null,
            [Description("Set true to clear the shipment costs reference.")]
            bool clearShipmentCostsPage = false,
            [Description("Optional page/article object ID for privacy policy.")]
            string? privacyPageOid = null,
            [Description("Optional page ID from zp_pages_list for privacy policy.")]
            int? privacyPageId = null,
            [Description("Optional article ID from zp_page_articles_list for privacy policy.")]
            int? privacyArticleId = null,
            [Description("Set true to clear the privacy policy reference.")]
            bool clearPrivacyPage = false,
            [Description("Optional file object ID for first order email attachment.")]
            string? emailAttachment01FileOid = null,
            [Description("Optional file asset ID from zp_assets_list for first order email attachment.")]
            int? emailAttachment01FileAssetId = null,
            [Description("Set true to clear the first order email attachment reference.")]
            bool clearEmailAttachment01File = false,
            [Description("Optional file object ID for second order email attachment.")]
            string? emailAttachment02FileOid = null,
            [Description("Optional file asset ID from zp_assets_list for second order email attachment.")]
            int? emailAttachment02FileAssetId = null,
            [Description("Set true to clear the second order email attachment reference.")]
            bool clearEmailAttachment02File = false)
            => projectReadService.UpdateShopLegalEntityReferences(
                projectPath,
                legalEntityId,
                agbPageOid,
                agbPageId,
                agbArticleId,
                clearAgbPage,
                revocationPageOid,
                revocationPageId,
                revocationArticleId,
                clearRevocationPage,
                shipmentCostsPageOid,
                shipmentCostsPageId,
                shipmentCostsArticleId,
                clearShipmentCostsPage,
                privacyPageOid,
                privacyPageId,
                privacyArticleId,
                clearPrivacyPage,
                emailAttachment01FileOid,
                emailAttachment01FileAssetId,
                clearEmailAttachment01File,
                emailAttachment02FileOid,
                emailAttachment02FileAssetId,
                clearEmailAttachment02File);

        /// <summary>
        /// categoryId defaults to null and includeHidden to false, and both are forwarded
        /// unchanged, so an unfiltered call lists only the visible values across all categories.
        /// The keys, kinds and allowed list values in the result are what
        /// zp_shop_option_value_update expects as input, which is why that tool's Description
        /// points here first. ReadOnly=true, and the Description says password values come back
        /// only as configured flags.
        /// </summary>
        [McpServerTool(Name = "zp_shop_option_values_list", Title = "List NorvoFen shop option values", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Lists typed shop option values, defaults, effective values, and stored overrides. Password values are returned only as configured flags.")]
        public static ShopOptionValuesListResult ListShopOptionValues(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Optional category ID such as view or email. Omit to list all visible shop option values.")]
            string? categoryId = null,
            [Description("Set true to include internal/hidden option values in addition to visible UI values.")]
            bool includeHidden = false)
            => projectReadService.ListShopOptionValues(projectPath, categoryId, includeHidden);

        /// <summary>
        /// value is a plain string for every option kind, and the wrapper forwards it unparsed.
        /// Boolean spellings, list membership and password encoding are therefore handled in the
        /// service. value defaults to null and resetToDefault to false, and the service decides
        /// what happens when both a value and resetToDefault=true arrive, or when neither is given.
        /// Idempotent=true because setting the same override twice leaves the same stored state.
        /// </summary>
        [McpServerTool(Name = "zp_shop_option_value_update", Title = "Update a NorvoFen shop option value override", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Sets or resets one typed shop option value override. Call zp_shop_option_values_list first to discover keys, kind, and allowed list values.")]
        public static ShopOptionValueMutationResult UpdateShopOptionValue(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Known shop option value key returned by zp_shop_option_values_list.")]
            string key,
            [Description("New value as string. Boolean values accept true/false, 1/0, yes/no, ja/nein. Password values should be supplied as plain text and are stored in the runtime's existing encoded form.")]
            string? value = null,
            [Description("Set true to remove the stored override and fall back to the installed default value.")]
            bool resetToDefault = false)
            => projectReadService.UpdateShopOptionValue(projectPath, key, value, resetToDefault);

        /// <summary>
        /// legalEntityId is nullable and forwarded as given, so null reaches the service as "no
        /// filter". A concrete ID narrows the list to one legal entity. The method does not check
        /// that the ID exists. The result shows secrets only as configured flags, as the
        /// Description states, and ReadOnly=true marks this as a local read.
        /// </summary>
        [McpServerTool(Name = "zp_shop_payment_methods_list", Title = "List NorvoFen shop payment methods", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Lists shop payment methods with IDs, legal entity assignments, order positions, public/sanitized configuration, and configured-secret flags. Call zp_shop_legal_entities_list first when legalEntityId is unknown.")]
        public static ShopPaymentMethodsListResult ListShopPaymentMethods(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Optional numeric shop legal entity ID returned by zp_shop_legal_entities_list. Omit to list all payment methods.")]
            int? legalEntityId = null)
            => projectReadService.ListShopPaymentMethods(projectPath, legalEntityId);

        /// <summary>
        /// Unlike the update tool, several fields here have non-null defaults that are applied at
        /// this layer. An omitted type forwards "Invoice", isActive forwards true, vatFactorToUse
        /// 0, amount 0m, amountMode "Absolute" and invoiceDueDays 14. orderPosition stays null so
        /// the service can append. Twenty values go out by position, including a run of ten
        /// adjacent string? fields from additionalDetails to invoiceBankName, so swapping any two
        /// would compile and, for instance, store a secret key in a public field. Example:
        /// legalEntityId=1 and name="Invoice" forward those six defaults plus null for every text
        /// field.
        /// </summary>
        [McpServerTool(Name = "zp_shop_payment_method_create", Title = "Create a NorvoFen shop payment method", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
        [Description("Creates a shop payment method for a legal entity. Secret values such as PayPal password/signature and Stripe secret key can be written but are never returned.")]
        public static ShopPaymentMethodMutationResult CreateShopPaymentMethod(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop legal entity ID returned by zp_shop_legal_entities_list.")]
            int legalEntityId,
            [Description("Required payment method display name.")]
            string name,
            [Description("Payment type. Use PayPal, CreditCardStripe, Vorkasse, Invoice, Nachnahme, or Manual.")]
            string type = "Invoice",
            [Description("Whether the payment method should be active.")]
            bool isActive = true,
            [Description("Optional explicit order position within the legal entity. Omit to append after existing payment methods.")]
            int? orderPosition = null,
            [Description("VAT factor selector used by the existing shop runtime, usually 0 or 1.")]
            int vatFactorToUse = 0,
            [Description("Optional payment surcharge amount. For amountMode='Percentage' this is a percentage value up to 100; for amountMode='Absolute' it is the currency amount.")]
            decimal amount = 0m,
            [Description("Surcharge amount mode. Use 'Absolute' or 'Percentage'.")]
            string amountMode = "Absolute",
            [Description("Optional additional detail text for manual payments. Pass empty string to clear.")]
            string? additionalDetails = null,
            [Description("Optional payment instructions text. Pass empty string to clear.")]
            string? paymentInstructions = null,
            [Description("Optional PayPal API user name.")]
            string? paypalApiUserName = null,
            [Description("Optional PayPal API password. Stored but never returned.")]
            string? paypalApiPassword = null,
            [Description("Optional PayPal signature. Stored but never returned.")]
            string? paypalSignature = null,
            [Description("Optional Stripe public API key.")]
            string? stripePublicApiKey = null,
            [Description("Optional Stripe secret API key. Stored but never returned.")]
            string? stripeApiKey = null,
            [Description("Optional invoice IBAN.")]
            string? invoiceIban = null,
            [Description("Optional invoice BIC.")]
            string? invoiceBic = null,
            [Description("Optional invoice bank name.")]
            string? invoiceBankName = null,
            [Description("Invoice due days.")]
            int invoiceDueDays = 14)
            => projectReadService.CreateShopPaymentMethod(
                projectPath,
                legalEntityId,
                name,
                type,
                isActive,
                orderPosition,
                vatFactorToUse,
                amount,
                amountMode,
                additionalDetails,
                paymentInstructions,
                paypalApiUserName,
                paypalApiPassword,
                paypalSignature,
                stripePublicApiKey,
                stripeApiKey,
                invoiceIban,
                invoiceBic,
                invoiceBankName,
                invoiceDueDays);

        /// <summary>
        /// Every field after paymentMethodId is nullable, and null means "unchanged". That differs
        /// from creation, where omitted fields take concrete defaults. A non-null legalEntityId
        /// lets the call move the method to another legal entity. An empty string is forwarded as
        /// distinct from null, which lets the Description promise that "" clears even stored
        /// secrets. Twenty-one values are forwarded by position, with the same ten-string run as
        /// creation. Example: paymentMethodId=4 with isActive=false forwards 4, three nulls, false,
        /// and sixteen more nulls.
        /// </summary>
        [McpServerTool(Name = "zp_shop_payment_method_update", Title = "Update a NorvoFen shop payment method", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
        [Description("Updates shop payment method metadata and sanitized/public payment configuration. Omitted optional fields remain unchanged; pass empty strings to clear string fields including stored secrets.")]
        public static ShopPaymentMethodMutationResult UpdateShopPaymentMethod(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop payment method ID returned by zp_shop_payment_methods_list.")]
            int paymentMethodId,
            [Description("Optional replacement legal entity ID returned by zp_shop_legal_entities_list. Omit to leave unchanged.")]
            int? legalEntityId = null,
            [Description("Optional payment method display name. Omit to leave unchanged.")]
            string? name = null,
            [Description("Optional payment type. Use PayPal, CreditCardStripe, Vorkasse, Invoice, Nachnahme, or Manual.")]
            string? type = null,
            [Description("Optional active flag. Omit to leave unchanged.")]
            bool? isActive = null,
            [Description("Optional explicit order position within the legal entity. Omit to leave unchanged.")]
            int? orderPosition = null,
            [Description("Optional VAT factor selector used by the existing shop runtime, usually 0 or 1.")]
            int? vatFactorToUse = null,
            [Description("Optional payment surcharge amount. Omit to leave unchanged.")]
            decimal? amount = null,
            [Description("Optional surcharge amount mode. Use 'Absolute' or 'Percentage'.")]
            string? amountMode = null,
            [Description("Optional additional detail text for manual payments. Pass empty string to clear.")]
            string? additionalDetails = null,
            [Description("Optional payment instructions text. Pass empty string to clear.")]
            string? paymentInstructions = null,
            [Description("Optional PayPal API user name. Pass empty string to clear.")]
            string? paypalApiUserName = null,
            [Description("Optional PayPal API password. Stored but never returned; pass empty string to clear.")]
            string? paypalApiPassword = null,
            [Description("Optional PayPal signature. Stored but never returned; pass empty string to clear.")]
            string? paypalSignature = null,
            [Description("Optional Stripe public API key. Pass empty string to clear.")]
            string? stripePublicApiKey = null,
            [Description("Optional Stripe secret API key. Stored but never returned; pass empty string to clear.")]
            string? stripeApiKey = null,
            [Description("Optional invoice IBAN. Pass empty string to clear.")]
            string? invoiceIban = null,
            [Description("Optional invoice BIC. Pass empty string to clear.")]
            string? invoiceBic = null,
            [Description("Optional invoice bank name. Pass empty string to clear.")]
            string? invoiceBankName = null,
            [Description("Optional invoice due days. Omit to leave unchanged.")]
            int? invoiceDueDays = null)
            => projectReadService.UpdateShopPaymentMethod(
                projectPath,
                paymentMethodId,
                legalEntityId,
                name,
                type,
                isActive,
                orderPosition,
                vatFactorToUse,
                amount,
                amountMode,
                additionalDetails,
                paymentInstructions,
                paypalApiUserName,
                paypalApiPassword,
                paypalSignature,
                stripePublicApiKey,
                stripeApiKey,
                invoiceIban,
                invoiceBic,
                invoiceBankName,
                invoiceDueDays);

        /// <summary>
        /// The flag defaults to false and is forwarded unchanged, so omitting it sends false. The
        /// service then applies the refusal described in the Description. Idempotent=false signals
        /// that a repeat call is not expected to match the first. The wrapper does not check
        /// whether the payment method belongs to a particular legal entity before forwarding
        /// paymentMethodId.
        /// </summary>
        [McpServerTool(Name = "zp_shop_payment_method_delete", Title = "Delete a NorvoFen shop payment method", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
        [Description("Permanently deletes a shop payment method. Refuses deletion unless confirmPermanentDelete is true.")]
        public static ShopPaymentMethodMutationResult DeleteShopPaymentMethod(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Numeric shop payment method ID returned by zp_shop_payment_methods_list.")]
            int paymentMethodId,
            [Description("Set true to confirm permanent deletion without UI recycler.")]
            bool confirmPermanentDelete = false)
            => projectReadService.DeleteShopPaymentMethod(projectPath, paymentMethodId, confirmPermanentDelete);

        /// <summary>
        /// OpenWorld=true is the one difference in hints from the local list tools: this call
        /// reaches the shop backend instead of the project files. It is still ReadOnly=true.
        /// maxResults is forwarded without clamping, so the range in the Description must be
        /// enforced after this call. fetchSource is a free string rather than an enum.
        /// customBaseUrl only matters for "custom", and packagingFolderPath for isolated builds.
        /// Example: passing only projectPath forwards 100, "live", null, null.
        /// </summary>
        [McpServerTool(Name = "zp_shop_remote_orders_list", Title = "List NorvoFen remote shop orders", ReadOnly = true, Idempotent = true, OpenWorld = true, UseStructuredContent = true)]
        [Description("Reads remote shop orders directly from the published shop backend as JSON rows. The result can contain personal customer/order/address/payment data and is not imported into the local project.")]
        public static ShopRemoteOrdersListResult ListRemoteShopOrders(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Maximum number of remote order rows returned. Defaults to 100 and may be raised deliberately up to 5000 because the data can contain personenbezogene Daten.")]
            int maxResults = 100,
            [Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")]
            string fetchSource = "live",
            [Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")]
            string? customBaseUrl = null,
            [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")]
            string? packagingFolderPath = null)
            => projectReadService.ListRemoteShopOrders(
                projectPath,
                maxResults,
                fetchSource,
                customBaseUrl,
                packagingFolderPath);

        /// <summary>
        /// Shares the fetch parameters and defaults of zp_shop_remote_orders_list, with orderId in
        /// place of maxResults, and forwards them in the same order. orderId is a backend order
        /// number, not a local project ID, so it is forwarded without any local lookup.
        /// OpenWorld=true and ReadOnly=true describe a remote read that changes nothing locally.
        /// The ShopRemoteOrderResult can carry personal data, as the Description warns.
        /// </summary>
        [McpServerTool(Name = "zp_shop_remote_order_get", Title = "Get NorvoFen remote shop order", ReadOnly = true, Idempotent = true, OpenWorld = true, UseStructuredContent = true)]
        [Description("Reads one remote shop order from the published shop backend, including positions and backend events. The result can contain personal customer/order/address/payment data.")]
        public static ShopRemoteOrderResult GetRemoteShopOrder(
            ProjectReadService projectReadService,
            [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
            string projectPath,
            [Description("Remote order ID returned by zp_shop_remote_orders_list or visible in the shop backend.")]
            int orderId,
            [Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")]
            string fetchSource = "live",
            [Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")]
            string? customBaseUrl = null,
            [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")]
            string? packagingFolderPath = null)
            => projectReadService.GetRemoteShopOrder(
                projectPath,
                orderId,
                fetchSource,
                customBaseUrl,
                packagingFolderPath);
    }
}
