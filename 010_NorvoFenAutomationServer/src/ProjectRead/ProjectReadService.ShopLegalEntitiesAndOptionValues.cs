/*
 * Reads, creates, updates and deletes shop legal entities, and lists and updates typed shop option
 * values, as part of ProjectReadService. Each public method runs its work inside OpenProject, in
 * read-only mode for listings and read-write mode for changes, and gets the shop context from
 * EnsureReadableShop before building a runtime controller. Legal entity changes fill in or merge
 * fields, pass the whole entity through ValidateShopLegalEntity, and only then store it and call
 * MarkShopDirtyIfPossible, which can add entries to a shared warnings list. The update methods
 * collect the names of changed properties and skip storing when that list stays empty. Every
 * method returns a result record that bundles discovery metadata, project info, shop state and the
 * affected entity or option value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Checks the fully assembled entity and throws on the first rule it breaks, in this order:
    /// name, language, currency, decimal separator, thousands separator, VAT factors. Every string
    /// field must be non-blank, so whitespace-only input fails just as null does. Callers run it
    /// after all fields are set and before StoreForAutomation, so an invalid entity is never
    /// persisted. The messages are German text that is passed straight back to the caller.
    /// </summary>
    private static void ValidateShopLegalEntity(ShopLegalEntityModel legalEntity)
    {
        if (string.IsNullOrWhiteSpace(legalEntity.Name))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Mandanten-Namen ein.");
        }

        if (string.IsNullOrWhiteSpace(legalEntity.LanguageCode))
        {
            throw new InvalidOperationException("Bitte geben Sie eine Sprache an.");
        }

        if (string.IsNullOrWhiteSpace(legalEntity.CurrencyCode))
        {
            throw new InvalidOperationException("Bitte geben Sie eine Währung an.");
        }

        if (string.IsNullOrWhiteSpace(legalEntity.DecimalSeparator))
        {
            throw new InvalidOperationException("Bitte geben Sie ein Dezimaltrennzeichen ein.");
        }

        if (string.IsNullOrWhiteSpace(legalEntity.ThousandsSeparator))
        {
            throw new InvalidOperationException("Bitte geben Sie ein Tausendertrennzeichen ein.");
        }

        // At least one VAT factor is required. Create always supplies a fallback factor, so this
        // check mostly catches updates that pass an empty array.
        if (legalEntity.GetVatFactors().Length == 0)
        {
            throw new InvalidOperationException("Bitte geben Sie mindestens einen MwSt.-Satz ein.");
        }
    }

    /// <summary>
    /// Lists every legal entity without changing anything. Entities are sorted by language code and
    /// then currency code, both ignoring case, and then by Id, where a null Id counts as 0. For
    /// example, (de, EUR, 2), (DE, CHF, 1) and (en, EUR, 3) come out as (DE, CHF, 1), (de, EUR, 2),
    /// (en, EUR, 3), because "de" and "DE" tie and CHF sorts before EUR.
    /// </summary>
    public ShopLegalEntitiesListResult ListShopLegalEntities(string projectPath)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var legalEntities = new ShopLegalEntityController(shopContext)
                .GetAllForAutomation()
                .OrderBy(entity => entity.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .ThenBy(entity => entity.CurrencyCode, StringComparer.OrdinalIgnoreCase)
                .ThenBy(entity => entity.Id ?? 0)
                .Select(ToShopLegalEntityInfo)
                .ToList();

            // The count comes from the list after it has been materialized, so it always equals
            // the number of items returned.
            return new ShopLegalEntitiesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_legal_entities_list",
                    "Use this result to inspect shop legal entity IDs, language/currency configuration, VAT factors, and linked payment/shipment counts before legal-entity or payment/shipment mutations.",
                    [
                        "Use legal_entity.id as legalEntityId for zp_shop_legal_entity_update or zp_shop_legal_entity_delete.",
                        "Create a legal entity before adding payment methods or shipment cost sets."
                    ],
                    ["zp_shop_summary_get", "zp_shop_legal_entity_create", "zp_shop_legal_entity_update", "zp_shop_legal_entity_delete", "zp_usage_guide"],
                    [
                        "The shop must be enabled and the shop database must be readable.",
                        "This tool does not auto-create missing legal entities; it reports the current persisted state only."
                    ]),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                legalEntities.Count,
                legalEntities);
        });
    }

    /// <summary>
    /// Creates a new legal entity. Only name is required, and every optional value left out falls
    /// back to a shop or controller default, or stays null.
    /// </summary>
    public ShopLegalEntityMutationResult CreateShopLegalEntity(
        string projectPath,
        string name,
        string? languageCode = null,
        string? currencyCode = null,
        string? decimalSeparator = null,
        string? thousandsSeparator = null,
        decimal[]? vatFactors = null,
        string? agbPageOid = null,
        string? revocationPageOid = null,
        string? shipmentCostsPageOid = null,
        string? privacyPageOid = null,
        string? emailAttachment01FileOid = null,
        string? emailAttachment02FileOid = null)
    {
        // The language and currency are resolved, and the language availability check runs, before
        // the model is built. A failure in any of these throws before anything is stored.
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var controller = new ShopLegalEntityController(shopContext);
            var resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
            var resolvedCurrencyCode = ResolveShopCurrencyCode(project, shopContext, currencyCode);
            // The third argument is the Id of the entity being edited. A new entity has no Id yet,
            // so 0 is passed, which is the same value Update sends for an entity whose Id is null.
            EnsureShopLegalEntityLanguageAvailable(controller, resolvedLanguageCode, 0);

            // A separator falls back to the controller default only when NormalizeOptional returns
            // null. The page and attachment OIDs have no fallback and stay null when they are not
            // given.
            var legalEntity = new ShopLegalEntityModel
            {
                Name = NormalizeRequired(name, nameof(name)),
                LanguageCode = resolvedLanguageCode,
                CurrencyCode = resolvedCurrencyCode,
                DecimalSeparator = NormalizeOptional(decimalSeparator) ?? controller.DefaultDecimalSeparator,
                ThousandsSeparator = NormalizeOptional(thousandsSeparator) ?? controller.DefaultThousandsSeparator,
                AgbPageOid = NormalizeOptional(agbPageOid),
                RevocationPageOid = NormalizeOptional(revocationPageOid),
                ShipmentCostsPageOid = NormalizeOptional(shipmentCostsPageOid),
                PrivacyPageOid = NormalizeOptional(privacyPageOid),
                EMailAttachment01FileOid = NormalizeOptional(emailAttachment01FileOid),
                EMailAttachment02FileOid = NormalizeOptional(emailAttachment02FileOid)
            };
            // The controller's first default VAT factor is used as the fallback here. Update
            // passes null for the fallback instead, so validation can only fail on VAT factors
            // through an update.
            legalEntity.SetVatFactors(NormalizeShopVatFactors(vatFactors, controller.DefaultVatFactor1));
            ValidateShopLegalEntity(legalEntity);

            // Nothing is written before this point. Validation errors and resolution errors
            // therefore leave the shop database unchanged.
            controller.StoreForAutomation(legalEntity);

            var warnings = new List<string>();
            // MarkShopDirtyIfPossible can append to warnings, and that list is returned in the
            // mutation result.
            MarkShopDirtyIfPossible(shopContext, "Shop-Mandant wurde per AutomationServer erstellt.", warnings);

            // A create reports the whole entity as one changed field, "LegalEntity", with the new
            // state as the after value and no before value.
            return CreateShopLegalEntityMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_legal_entity_create",
                "A shop legal entity was created through the runtime shop legal entity model.",
                "create_shop_legal_entity",
                changed: true,
                changedFields: ["LegalEntity"],
                warnings,
                ToShopLegalEntityInfo(legalEntity),
                null);
        });
    }

    /// <summary>
    /// Merges only the values the caller supplied into an existing entity, where null means leave
    /// the field unchanged. The Set…IfChanged helpers get the changedFields list with each getter
    /// and setter pair. That list later decides whether anything is stored.
    /// </summary>
    public ShopLegalEntityMutationResult UpdateShopLegalEntity(
        string projectPath,
        int legalEntityId,
        string? name = null,
        string? languageCode = null,
        string? currencyCode = null,
        string? decimalSeparator = null,
        string? thousandsSeparator = null,
        decimal[]? vatFactors = null,
        string? agbPageOid = null,
        string? revocationPageOid = null,
        string? shipmentCostsPageOid = null,
        string? privacyPageOid = null,
        string? emailAttachment01FileOid = null,
        string? emailAttachment02FileOid = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var controller = new ShopLegalEntityController(shopContext);
            // GetShopLegalEntity loads the entity by Id. The parameter name is passed along so
            // that errors can name the argument.
            var legalEntity = GetShopLegalEntity(controller, legalEntityId, nameof(legalEntityId));
            var changedFields = new List<string>();

            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.Name), () => legalEntity.Name, value => legalEntity.Name = value, name);
            // The language is resolved and checked only when a new one is given. The entity's own
            // Id goes into the availability check, just as Create passes 0.
            if (languageCode is not null)
            {
                var resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
                EnsureShopLegalEntityLanguageAvailable(controller, resolvedLanguageCode, legalEntity.Id ?? 0);
                SetIfChanged(changedFields, nameof(ShopLegalEntityModel.LanguageCode), () => legalEntity.LanguageCode, value => legalEntity.LanguageCode = value, resolvedLanguageCode);
            }

            if (currencyCode is not null)
            {
                var resolvedCurrencyCode = ResolveShopCurrencyCode(project, shopContext, currencyCode);
                SetIfChanged(changedFields, nameof(ShopLegalEntityModel.CurrencyCode), () => legalEntity.CurrencyCode, value => legalEntity.CurrencyCode = value, resolvedCurrencyCode);
            }

            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.DecimalSeparator), () => legalEntity.DecimalSeparator, value => legalEntity.DecimalSeparator = value, decimalSeparator);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.ThousandsSeparator), () => legalEntity.ThousandsSeparator, value => legalEntity.ThousandsSeparator = value, thousandsSeparator);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.AgbPageOid), () => legalEntity.AgbPageOid, value => legalEntity.AgbPageOid = value, agbPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.RevocationPageOid), () => legalEntity.RevocationPageOid, value => legalEntity.RevocationPageOid = value, revocationPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.ShipmentCostsPageOid), () => legalEntity.ShipmentCostsPageOid, value => legalEntity.ShipmentCostsPageOid = value, shipmentCostsPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.PrivacyPageOid), () => legalEntity.PrivacyPageOid, value => legalEntity.PrivacyPageOid = value, privacyPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.EMailAttachment01FileOid), () => legalEntity.EMailAttachment01FileOid, value => legalEntity.EMailAttachment01FileOid = value, emailAttachment01FileOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.EMailAttachment02FileOid), () => legalEntity.EMailAttachment02FileOid, value => legalEntity.EMailAttachment02FileOid = value, emailAttachment02FileOid);

            // VAT factors are normalized with no fallback default, so an empty array can reach
            // validation and be rejected there. The order-sensitive SequenceEqual means only a
            // real change is recorded. For example, stored [19, 7] against requested [19, 7]
            // records nothing, while [7, 19] counts as a change.
            if (vatFactors is not null)
            {
                var normalizedFactors = NormalizeShopVatFactors(vatFactors, null);
                if (!legalEntity.GetVatFactors().SequenceEqual(normalizedFactors))
                {
                    legalEntity.SetVatFactors(normalizedFactors);
                    // The change is recorded under VatFactorsRaw, not under the name of the
                    // accessor method.
                    changedFields.Add(nameof(ShopLegalEntityModel.VatFactorsRaw));
                }
            }

            // Validation runs even when nothing changed. An entity that is already stored with a
            // blank required field therefore makes every update throw until that field is
            // supplied.
            ValidateShopLegalEntity(legalEntity);

            var warnings = new List<string>();
            // The entity is stored and the shop marked dirty only when at least one field changed.
            // A call that changes nothing writes nothing and reports changed as false.
            if (changedFields.Count > 0)
            {
                controller.StoreForAutomation(legalEntity);
                MarkShopDirtyIfPossible(shopContext, "Shop-Mandant wurde per AutomationServer geändert.", warnings);
            }

            return CreateShopLegalEntityMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_legal_entity_update",
                "The requested shop legal entity was updated through the runtime shop legal entity model.",
                "update_shop_legal_entity",
                changed: changedFields.Count > 0,
                changedFields,
                warnings,
                ToShopLegalEntityInfo(legalEntity),
                null);
        });
    }

    /// <summary>
    /// Permanently deletes a legal entity. The caller must confirm the delete itself, and must also
    /// confirm deleting each kind of child record that exists.
    /// </summary>
    public ShopLegalEntityMutationResult DeleteShopLegalEntity(
        string projectPath,
        int legalEntityId,
        bool confirmPermanentDelete = false,
        bool deletePaymentMethods = false,
        bool deleteShipmentCostSets = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            // The confirmation is checked before the shop is opened, so a call without it throws
            // before it touches the shop database.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um den Shop-Mandanten dauerhaft zu löschen.");
            }

            var shopContext = EnsureReadableShop(project);
            var controller = new ShopLegalEntityController(shopContext);
            var legalEntity = GetShopLegalEntity(controller, legalEntityId, nameof(legalEntityId));
            // The snapshot is taken before deletion because the entity cannot be shown afterwards.
            // It becomes the before value, and the after value is null.
            var beforeValue = ToShopLegalEntityInfo(legalEntity);
            // A null child collection counts as zero, so it never blocks the delete.
            var paymentCount = legalEntity.PaymentMethods?.Count ?? 0;
            var shipmentCostSetCount = legalEntity.ShipmentCostSets?.Count ?? 0;

            // Each child kind needs its own flag. For example, with 2 payment methods and
            // deletePaymentMethods false, the call throws and the message names the 2, even when
            // deleteShipmentCostSets is true.
            if (paymentCount > 0 && !deletePaymentMethods)
            {
                throw new InvalidOperationException($"Der Shop-Mandant mit ID {legalEntityId} hat {paymentCount} Zahlungsart(en). Setzen Sie deletePaymentMethods=true, wenn diese mit gelöscht werden sollen.");
            }

            if (shipmentCostSetCount > 0 && !deleteShipmentCostSets)
            {
                throw new InvalidOperationException($"Der Shop-Mandant mit ID {legalEntityId} hat {shipmentCostSetCount} Versandkosten-Set(s). Setzen Sie deleteShipmentCostSets=true, wenn diese mit gelöscht werden sollen.");
            }

            var warnings = new List<string>();
            // By this point every existing child kind has been confirmed, so this warning means
            // those children were removed together with the entity.
            if (paymentCount > 0 || shipmentCostSetCount > 0)
            {
                warnings.Add("Beim Löschen des Shop-Mandanten werden bestätigte untergeordnete Zahlungsarten und Versandkosten-Sets dauerhaft mit gelöscht.");
            }

            controller.DeleteForAutomation(legalEntity);
            MarkShopDirtyIfPossible(shopContext, "Shop-Mandant wurde per AutomationServer gelöscht.", warnings);

            return CreateShopLegalEntityMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_legal_entity_delete",
                "The requested shop legal entity was permanently deleted through the runtime shop legal entity model.",
                "delete_shop_legal_entity",
                changed: true,
                changedFields: ["LegalEntity"],
                warnings,
                null,
                beforeValue);
        });
    }

    /// <summary>
    /// Sets the four legal page references and the two email attachment references. Each page slot
    /// accepts an OID, a page Id, an article Id or a clear flag, and each file slot accepts an OID,
    /// an asset Id or a clear flag.
    /// </summary>
    public ShopLegalEntityMutationResult UpdateShopLegalEntityReferences(
        string projectPath,
        int legalEntityId,
        string? agbPageOid = null,
        int? agbPageId = null,
        int? agbArticleId = null,
        bool clearAgbPage = false,
        string? revocationPageOid = null,
        int? revocationPageId = null,
        int? revocationArticleId = null,
        bool clearRevocationPage = false,
        string? shipmentCostsPageOid = null,
        int? shipmentCostsPageId = null,
        int? shipmentCostsArticleId = null,
        bool clearShipmentCostsPage = false,
        string? privacyPageOid = null,
        int? privacyPageId = null,
        int? privacyArticleId = null,
        bool clearPrivacyPage = false,
        string? emailAttachment01FileOid = null,
        int? emailAttachment01FileAssetId = null,
        bool clearEmailAttachment01File = false,
        string? emailAttachment02FileOid = null,
        int? emailAttachment02FileAssetId = null,
        bool clearEmailAttachment02File = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var controller = new ShopLegalEntityController(shopContext);
            var legalEntity = GetShopLegalEntity(controller, legalEntityId, nameof(legalEntityId));
            var changedFields = new List<string>();

            // All six references are resolved before any field is assigned. If one resolution
            // throws, the entity stays unmodified and nothing is stored.
            var resolvedAgbPageOid = ResolveOptionalShopLegalEntityPageReference(project, agbPageOid, agbPageId, agbArticleId, clearAgbPage, nameof(agbPageOid));
            var resolvedRevocationPageOid = ResolveOptionalShopLegalEntityPageReference(project, revocationPageOid, revocationPageId, revocationArticleId, clearRevocationPage, nameof(revocationPageOid));
            var resolvedShipmentCostsPageOid = ResolveOptionalShopLegalEntityPageReference(project, shipmentCostsPageOid, shipmentCostsPageId, shipmentCostsArticleId, clearShipmentCostsPage, nameof(shipmentCostsPageOid));
            var resolvedPrivacyPageOid = ResolveOptionalShopLegalEntityPageReference(project, privacyPageOid, privacyPageId, privacyArticleId, clearPrivacyPage, nameof(privacyPageOid));
            var resolvedEmailAttachment01FileOid = ResolveOptionalShopLegalEntityFileReference(project, emailAttachment01FileOid, emailAttachment01FileAssetId, clearEmailAttachment01File, nameof(emailAttachment01FileOid));
            var resolvedEmailAttachment02FileOid = ResolveOptionalShopLegalEntityFileReference(project, emailAttachment02FileOid, emailAttachment02FileAssetId, clearEmailAttachment02File, nameof(emailAttachment02FileOid));

            // The resolved OIDs go through the same change-tracking helper that
            // UpdateShopLegalEntity uses, so a reference that resolves to the current value is not
            // counted as a change.
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.AgbPageOid), () => legalEntity.AgbPageOid, value => legalEntity.AgbPageOid = value, resolvedAgbPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.RevocationPageOid), () => legalEntity.RevocationPageOid, value => legalEntity.RevocationPageOid = value, resolvedRevocationPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.ShipmentCostsPageOid), () => legalEntity.ShipmentCostsPageOid, value => legalEntity.ShipmentCostsPageOid = value, resolvedShipmentCostsPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.PrivacyPageOid), () => legalEntity.PrivacyPageOid, value => legalEntity.PrivacyPageOid = value, resolvedPrivacyPageOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.EMailAttachment01FileOid), () => legalEntity.EMailAttachment01FileOid, value => legalEntity.EMailAttachment01FileOid = value, resolvedEmailAttachment01FileOid);
            SetOptionalStringIfChanged(changedFields, nameof(ShopLegalEntityModel.EMailAttachment02FileOid), () => legalEntity.EMailAttachment02FileOid, value => legalEntity.EMailAttachment02FileOid = value, resolvedEmailAttachment02FileOid);

            // The entity is validated as a whole here as well, so blank core fields such as the
            // name or the currency block the reference update too.
            ValidateShopLegalEntity(legalEntity);

            var warnings = new List<string>();
            // Storing and dirty marking happen only when some reference actually changed.
            if (changedFields.Count > 0)
            {
                controller.StoreForAutomation(legalEntity);
                MarkShopDirtyIfPossible(shopContext, "Shop-Mandanten-Referenzen wurden per AutomationServer geändert.", warnings);
            }

            return CreateShopLegalEntityMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_legal_entity_references_update",
                "The legal page/article and email attachment file references of a shop legal entity were resolved and updated.",
                "update_shop_legal_entity_references",
                changed: changedFields.Count > 0,
                changedFields,
                warnings,
                ToShopLegalEntityInfo(legalEntity),
                null);
        });
    }

    /// <summary>
    /// Lists the typed shop option values without changing anything. Hidden values are left out
    /// unless includeHidden is set, and the list can be narrowed to one category.
    /// </summary>
    public ShopOptionValuesListResult ListShopOptionValues(string projectPath, string? categoryId = null, bool includeHidden = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            // A categoryId that is blank after normalization means no category filter is applied.
            var resolvedCategoryId = NormalizeOptional(categoryId);
            // The filter compares categoryId with the category's Name, ignoring case. Values
            // without a category never match a non-blank filter. When sorting, a null category
            // name sorts before any named category.
            var values = GetShopOptionValueViewModels(shopContext, includeHidden)
                .Where(value => string.IsNullOrWhiteSpace(resolvedCategoryId) || string.Equals(value.Info.Category?.Name, resolvedCategoryId, StringComparison.OrdinalIgnoreCase))
                .OrderBy(value => value.Info.Category?.Name, StringComparer.OrdinalIgnoreCase)
                .ThenBy(value => value.Info.Description, StringComparer.OrdinalIgnoreCase)
                .ThenBy(value => value.Info.Key, StringComparer.OrdinalIgnoreCase)
                .Select(ToShopOptionValueSettingInfo)
                .ToList();

            return new ShopOptionValuesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_option_values_list",
                    "Use this result to inspect typed shop option values, defaults, and stored overrides before changing a shop option value.",
                    [
                        "Use option_value.key as key for zp_shop_option_value_update.",
                        "Pass categoryId to narrow the result to a UI category such as view or email."
                    ],
                    ["zp_shop_option_value_update", "zp_shop_summary_get", "zp_assets_list", "zp_usage_guide"],
                    [
                        "Password option values are sanitized: the actual stored/default/effective password text is never returned.",
                        "The shop must be enabled and the shop database must be readable."
                    ]),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                resolvedCategoryId,
                includeHidden,
                values.Count,
                values);
        });
    }

    /// <summary>
    /// Writes or resets a single option value, found by its key. A missing key throws, and so does
    /// a key whose info is not writeable or is marked ReadOnly.
    /// </summary>
    public ShopOptionValueMutationResult UpdateShopOptionValue(string projectPath, string key, string? value = null, bool resetToDefault = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var controller = new ShopOptionValueController(shopContext);
            var resolvedKey = NormalizeRequired(key, nameof(key));
            var optionModel = controller.GetByKey(resolvedKey)
                ?? throw new InvalidOperationException($"Der Shop-Optionswert '{resolvedKey}' wurde nicht gefunden.");
            var optionInfo = optionModel.GetInfo();
            if (!optionInfo.Writeable || optionInfo.ReadOnly)
            {
                throw new InvalidOperationException($"Der Shop-Optionswert '{resolvedKey}' ist schreibgeschützt.");
            }

            // The incoming value is normalized into stored string form before it is compared or
            // written. resetToDefault is passed in as well, so the helper can ignore value in that
            // case.
            var normalizedValue = NormalizeShopOptionValueForStorage(optionInfo, value, resetToDefault);
            // For a reset, a change exists only when a non-blank raw override is stored, because a
            // blank raw value already means the default applies. Otherwise the current typed value
            // is normalized the same way and compared ordinally with the new one, so equal values
            // are never rewritten.
            var changed = resetToDefault
                ? !string.IsNullOrWhiteSpace(optionModel.OptionValueRaw)
                : !string.Equals(NormalizeGivenShopOptionValueRawForComparison(optionInfo, optionModel.GetTypedOptionValue()), normalizedValue, StringComparison.Ordinal);

            // Nothing is written when the value is unchanged. A reset goes through ResetToDefault,
            // while a normal update converts the normalized string back to a typed value and then
            // stores it.
            if (changed)
            {
                if (resetToDefault)
                {
                    new ShopOptionValueController(shopContext).ResetToDefault(optionModel);
                }
                else
                {
                    optionModel.SetTypedOptionValue(NormalizeGivenShopOptionValueRaw(optionInfo, normalizedValue));
                    new ShopOptionValueController(shopContext).Store(optionModel);
                }
            }

            // The info is read from the model again after the write, so the returned item reflects
            // the stored state and not the values from before the call.
            var optionValue = ToShopOptionValueSettingInfo(new ProjectReadService.ShopOptionValueAutomationItem(optionModel.GetInfo(), optionModel));
            // changedFields lists OptionValueRaw only when a write happened. The warnings start
            // empty here, and the result builder may add more.
            return CreateShopOptionValueMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_option_value_update",
                resetToDefault
                    ? "The requested typed shop option value was reset to its default through the runtime shop option value controller."
                    : "The requested typed shop option value was updated through the runtime shop option value controller.",
                "update_shop_option_value",
                changed,
                changed ? ["OptionValueRaw"] : [],
                [],
                optionValue);
        });
    }

    /// <summary>
    /// Builds the result for an option value write. The warnings are copied into a new list so that
    /// MarkShopOutputDirtyForAutomation can append to them. Its returned refresh info, which
    /// depends on changed, is stored in the AutomationMutationInfo along with those warnings.
    /// </summary>
    private static ShopOptionValueMutationResult CreateShopOptionValueMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopOptionValueSettingInfo? optionValue)
    {
        var mutableWarnings = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(project, changed, mutableWarnings, "Shop-Optionswerte wurden per AutomationServer geändert.");
        return new ShopOptionValueMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_option_values_list to refresh typed option values and sanitized overrides.",
                    "Call zp_shop_summary_get when updated shop state is needed."
                ],
                ["zp_shop_option_values_list", "zp_shop_summary_get", "zp_assets_list", "zp_usage_guide"],
                [
                    "Shop option value writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Password values can be written but are never returned."
                ],
                false),
            new AutomationMutationInfo(operation, changed, changedFields, mutableWarnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            optionValue);
    }

    /// <summary>
    /// Loads all option values through the controller and wraps each one as an automation item.
    /// Values that are not visible in the automatic property grid are dropped unless includeHidden
    /// is true. The result is materialized into an array, so callers can filter and sort it more
    /// than once.
    /// </summary>
    private static IReadOnlyList<ShopOptionValueAutomationItem> GetShopOptionValueViewModels(ShopContext context, bool includeHidden)
    {
        var controller = new ShopOptionValueController(context);

        return controller.GetAllOptionValues(null)
            .Where(value => includeHidden || value.Info.VisibleInAutomaticPropertyGrid)
            .Select(value => new ShopOptionValueAutomationItem(value.Info, value.Model))
            .ToArray();
    }
}
