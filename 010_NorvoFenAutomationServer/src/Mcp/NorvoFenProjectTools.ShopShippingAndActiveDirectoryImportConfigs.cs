/*
 * Exposes project operations to Model Context Protocol clients as tools. Each tool is a static
 * method that forwards its arguments unchanged to an injected ProjectReadService and returns that
 * service's result object as structured content. The tools cover five areas: reading remote shop
 * accounts and writing remote order events and states, editing shipment cost sets and their rows,
 * listing and overriding shop texts, running a local shop validation, and managing saved Active
 * Directory import configurations and listing users. No state is held here, and every call names
 * its project through projectPath. Several descriptions still point clients at a list tool first
 * to learn the IDs or keys that later calls need.
 */
using System.ComponentModel;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// The attributes set the tool's wire name and the behavior hints clients read. ReadOnly and
    /// Idempotent say a repeat call changes nothing. OpenWorld marks that the call reaches outside
    /// the local project, here the published shop backend. UseStructuredContent returns the result
    /// object as structured JSON. The Description texts become the tool and parameter descriptions
    /// a client sees, so editing them changes what a model is told.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_remote_accounts_list",
        Title = "List NorvoFen remote shop customer accounts",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Reads remote shop customer accounts directly from the published shop backend as JSON rows. The result contains personenbezogene Daten and is not imported into the local project.")]
    public static ShopRemoteAccountsListResult ListRemoteShopAccounts(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Maximum number of remote account rows returned. Defaults to 100 and may be raised deliberately up to 5000 because the data contains personenbezogene Daten.")] int maxResults = 100,
        [Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")] string fetchSource = "live",
        [Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")] string customBaseUrl = null,
        [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")] string packagingFolderPath = null)
    {
        // projectReadService is not a client argument; the SDK supplies it from the server's
        // registered services, and the remaining parameters form the input schema. maxResults,
        // fetchSource and customBaseUrl pass through without checks, so a value such as
        // maxResults=0, or fetchSource=custom without a base URL, reaches the service exactly as
        // sent.
        return projectReadService.ListRemoteShopAccounts(projectPath, maxResults, fetchSource, customBaseUrl, packagingFolderPath);
    }

    /// <summary>
    /// This is the single-account counterpart of the list tool. It takes the same fetch-source,
    /// custom URL and Packaging-folder parameters, plus an accountId taken from a list row. It is
    /// marked read-only and idempotent, so a client may retry it freely.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_remote_account_get",
        Title = "Get NorvoFen remote shop customer account",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Reads one remote shop customer account from the published shop backend. The result contains personenbezogene Daten.")]
    public static ShopRemoteAccountResult GetRemoteShopAccount(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Remote customer account ID returned by zp_shop_remote_accounts_list or visible in the shop backend.")] int accountId,
        [Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")] string fetchSource = "live",
        [Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")] string customBaseUrl = null,
        [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")] string packagingFolderPath = null)
    {
        // accountId is forwarded as a plain int with no range check here, so a zero or negative ID
        // reaches the service as given.
        return projectReadService.GetRemoteShopAccount(projectPath, accountId, fetchSource, customBaseUrl, packagingFolderPath);
    }

    /// <summary>
    /// Unlike the two account tools, this one is marked neither read-only nor idempotent. That
    /// tells clients each call writes, and that a retry appends a second event rather than
    /// repeating the first. The confirmation flag defaults to false, so a client that omits it
    /// sends false.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_remote_order_event_add",
        Title = "Add NorvoFen remote shop order event",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Appends one event to a remote shop order through the published shop backend API. This persistently mutates the remote backend database and requires confirmAddOrderEvent=true.")]
    public static ShopRemoteOrderBackendMutationResult AddRemoteShopOrderEvent(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Remote order ID returned by zp_shop_remote_orders_list or visible in the shop backend.")] int orderId,
        [Description("User name written into the remote backend event, e.g. Codex or the operator name.")] string user,
        [Description("Backend event type. Use a clear stable value such as note unless a specific existing backend event type is required.")] string type,
        [Description("Backend event title.")] string title,
        [Description("Optional backend event remarks/body text.")] string remarks = "",
        [Description("Required safety switch. Must be true because this call persistently writes to the published shop backend database.")] bool confirmAddOrderEvent = false,
        [Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")] string fetchSource = "live",
        [Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")] string customBaseUrl = null,
        [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")] string packagingFolderPath = null)
    {
        // All arguments are positional, and projectPath is followed later by four adjacent
        // strings: user, type, title and remarks. If the service signature is reordered, the
        // compiler will not flag the mismatch and values land in the wrong fields, so keep this
        // call in the service's parameter order. remarks defaults to an empty string, not null.
        return projectReadService.AddRemoteShopOrderEvent(
            projectPath,
            orderId,
            user,
            type,
            title,
            remarks,
            confirmAddOrderEvent,
            fetchSource,
            customBaseUrl,
            packagingFolderPath);
    }

    /// <summary>
    /// Writes a new state to one remote order and, like the event tool, is marked non-idempotent.
    /// state is a bare int whose meaning comes only from the parameter description; no enum
    /// constrains it at this layer, so for example 42 is forwarded just like 3.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_remote_order_state_update",
        Title = "Update NorvoFen remote shop order state",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Updates one remote shop order state through the published shop backend API and appends a backend event. This persistently mutates the remote backend database and requires confirmUpdateOrderState=true.")]
    public static ShopRemoteOrderBackendMutationResult UpdateRemoteShopOrderState(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Remote order ID returned by zp_shop_remote_orders_list or visible in the shop backend.")] int orderId,
        [Description("PHP ShopOrderState value: 0 Offen, 1 Fehler während der Bestellung, 2 Bestellt, 3 Versandt, 4 Zugestellt, 5 Storniert, 6 In Bearbeitung, 7 Gepackt, 8 Widerruf eingeleitet, 9 Widerruf bestätigt.")] int state,
        [Description("User name written into the remote backend event, e.g. Codex or the operator name.")] string user,
        [Description("Optional backend event remarks/body text.")] string remarks = "",
        [Description("Required safety switch. Must be true because this call persistently writes to the published shop backend database.")] bool confirmUpdateOrderState = false,
        [Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")] string fetchSource = "live",
        [Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")] string customBaseUrl = null,
        [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")] string packagingFolderPath = null)
    {
        // Forwarded in positional order. state and user differ in type, so swapping them would not
        // compile. user and remarks are both strings, though, and would be swapped silently.
        // confirmUpdateOrderState is passed on as given; this method performs no confirmation
        // check of its own.
        return projectReadService.UpdateRemoteShopOrderState(
            projectPath,
            orderId,
            state,
            user,
            remarks,
            confirmUpdateOrderState,
            fetchSource,
            customBaseUrl,
            packagingFolderPath);
    }

    /// <summary>
    /// Creates a row in the local project, hence OpenWorld=false. Every numeric field defaults to
    /// zero, so a client that sends only the set ID and name gets an active, PriceBased, Absolute
    /// row with amount 0 and all four bounds 0. Both bound pairs are accepted whatever the kind;
    /// which pair applies to which kind is stated only in the descriptions.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_shipment_cost_create",
        Title = "Create a NorvoFen shop shipment cost row",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a shipment cost row inside a shipment cost set. Use kind='PriceBased' with order-price bounds or kind='WeightBased' with weight bounds.")]
    public static ShopShipmentCostMutationResult CreateShopShipmentCost(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shipment cost set ID returned by zp_shop_shipment_cost_sets_list.")] int shipmentCostSetId,
        [Description("Required shipment cost row display name.")] string name,
        [Description("Shipment cost kind. Use PriceBased or WeightBased.")] string kind = "PriceBased",
        [Description("Whether the shipment cost row should be active.")] bool isActive = true,
        [Description("Shipment amount. For amountMode='Percentage' this is a percentage value up to 100; for amountMode='Absolute' it is the currency amount.")] decimal amount = 0m,
        [Description("Shipment amount mode. Use 'Absolute' or 'Percentage'.")] string amountMode = "Absolute",
        [Description("Whether this row represents free shipping.")] bool isFreeShipping = false,
        [Description("Lower order-price bound for PriceBased rows.")] decimal startOrderPrice = 0m,
        [Description("Upper order-price bound for PriceBased rows.")] decimal endOrderPrice = 0m,
        [Description("Lower weight bound for WeightBased rows.")] decimal startWeight = 0m,
        [Description("Upper weight bound for WeightBased rows.")] decimal endWeight = 0m)
    {
        // Four decimal bounds follow one another: startOrderPrice, endOrderPrice, startWeight,
        // endWeight. Because they are passed positionally, any change to the service parameter
        // order must be mirrored here, or price bounds would be stored as weight bounds without a
        // compile error. kind and amountMode are free strings rather than enums, so a misspelled
        // value reaches the service unchanged.
        return projectReadService.CreateShopShipmentCost(
            projectPath,
            shipmentCostSetId,
            name,
            kind,
            isActive,
            amount,
            amountMode,
            isFreeShipping,
            startOrderPrice,
            endOrderPrice,
            startWeight,
            endWeight);
    }

    /// <summary>
    /// Every field after the row ID is nullable with a null default, so null is how a client says
    /// "leave this unchanged". Null therefore cannot also serve as a real value for these fields.
    /// The tool is marked idempotent: sending the same values twice leaves the row as the first
    /// call did.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_shipment_cost_update",
        Title = "Update a NorvoFen shop shipment cost row",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates a shipment cost row. Omitted optional fields remain unchanged; pass bounds matching the selected kind.")]
    public static ShopShipmentCostMutationResult UpdateShopShipmentCost(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shipment cost row ID returned inside zp_shop_shipment_cost_sets_list.")] int shipmentCostId,
        [Description("Optional replacement shipment cost set ID. Omit to leave unchanged.")] int? shipmentCostSetId = null,
        [Description("Optional shipment cost row display name. Omit to leave unchanged.")] string name = null,
        [Description("Optional shipment cost kind. Use PriceBased or WeightBased.")] string kind = null,
        [Description("Optional active flag. Omit to leave unchanged.")] bool? isActive = null,
        [Description("Optional shipment amount. Omit to leave unchanged.")] decimal? amount = null,
        [Description("Optional shipment amount mode. Use 'Absolute' or 'Percentage'.")] string amountMode = null,
        [Description("Optional free-shipping flag. Omit to leave unchanged.")] bool? isFreeShipping = null,
        [Description("Optional lower order-price bound.")] decimal? startOrderPrice = null,
        [Description("Optional upper order-price bound.")] decimal? endOrderPrice = null,
        [Description("Optional lower weight bound.")] decimal? startWeight = null,
        [Description("Optional upper weight bound.")] decimal? endWeight = null)
    {
        // shipmentCostSetId is forwarded as well, so an update can move the row into another set.
        // The positional-order caution from the create call applies equally to the four nullable
        // decimal bounds here.
        return projectReadService.UpdateShopShipmentCost(
            projectPath,
            shipmentCostId,
            shipmentCostSetId,
            name,
            kind,
            isActive,
            amount,
            amountMode,
            isFreeShipping,
            startOrderPrice,
            endOrderPrice,
            startWeight,
            endWeight);
    }

    /// <summary>
    /// Marked non-idempotent because the first call removes the row, so repeating it cannot have
    /// the same effect. confirmPermanentDelete defaults to false, so omitting it sends false.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_shipment_cost_delete",
        Title = "Delete a NorvoFen shop shipment cost row",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Permanently deletes a shipment cost row. Refuses deletion unless confirmPermanentDelete is true.")]
    public static ShopShipmentCostMutationResult DeleteShopShipmentCost(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shipment cost row ID returned inside zp_shop_shipment_cost_sets_list.")] int shipmentCostId,
        [Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false)
    {
        // confirmPermanentDelete is forwarded without being checked in this method. The refusal
        // promised in the tool description is not applied here.
        return projectReadService.DeleteShopShipmentCost(
            projectPath,
            shipmentCostId,
            confirmPermanentDelete);
    }

    /// <summary>
    /// Read-only listing of sets with their nested rows. Its output supplies the shipmentCostSetId
    /// and shipmentCostId values that the create, update and delete tools take.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_shipment_cost_sets_list",
        Title = "List NorvoFen shop shipment cost sets",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists shop shipment cost sets with IDs, legal entity assignments, country coverage, and nested shipment cost rows. Call zp_shop_legal_entities_list first when legalEntityId is unknown.")]
    public static ShopShipmentCostSetsListResult ListShopShipmentCostSets(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional numeric shop legal entity ID returned by zp_shop_legal_entities_list. Omit to list all shipment cost sets.")] int? legalEntityId = null)
    {
        // legalEntityId is nullable. Null, the default, asks for all sets; any value, including 0,
        // is forwarded as a filter.
        return projectReadService.ListShopShipmentCostSets(projectPath, legalEntityId);
    }

    /// <summary>
    /// Creates a set under one legal entity. orderPosition is nullable so that null can mean
    /// "append after existing sets", which is distinct from an explicit position 0. countryCodes is
    /// forwarded as the array given, null included, with no trimming, deduplication or case change
    /// here.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_shipment_cost_set_create",
        Title = "Create a NorvoFen shop shipment cost set",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a shipment cost set for a legal entity. Use isCatchAllCountries=true for a fallback set, or pass countryCodes such as DE/AT/CH.")]
    public static ShopShipmentCostSetMutationResult CreateShopShipmentCostSet(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop legal entity ID returned by zp_shop_legal_entities_list.")] int legalEntityId,
        [Description("Required shipment cost set display name.")] string name,
        [Description("Whether the shipment cost set should be active.")] bool isActive = true,
        [Description("Optional explicit order position within the legal entity. Omit to append after existing sets.")] int? orderPosition = null,
        [Description("VAT factor selector used by the existing shop runtime, usually 0 or 1.")] int vatFactorToUse = 0,
        [Description("Whether this set applies to all countries not covered by another set.")] bool isCatchAllCountries = false,
        [Description("Optional country codes such as DE, AT, CH. Required when isCatchAllCountries=false.")] string[] countryCodes = null)
    {
        // Forwarded positionally. isActive and isCatchAllCountries are both bool and sit apart in
        // the list, so keep their order aligned with the service signature; a swap would compile
        // and exchange the two meanings.
        return projectReadService.CreateShopShipmentCostSet(
            projectPath,
            legalEntityId,
            name,
            isActive,
            orderPosition,
            vatFactorToUse,
            isCatchAllCountries,
            countryCodes);
    }

    /// <summary>
    /// Partial update: each nullable parameter left null is meant to stay unchanged. countryCodes
    /// replaces the whole list when given, so adding one country means resending the existing codes
    /// plus the new one. For example, a set holding DE and AT that should also cover CH needs DE,
    /// AT, CH.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_shipment_cost_set_update",
        Title = "Update a NorvoFen shop shipment cost set",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates shipment cost set metadata, legal entity assignment, active flag, order, VAT selector, catch-all flag, or country codes.")]
    public static ShopShipmentCostSetMutationResult UpdateShopShipmentCostSet(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shipment cost set ID returned by zp_shop_shipment_cost_sets_list.")] int shipmentCostSetId,
        [Description("Optional replacement legal entity ID returned by zp_shop_legal_entities_list. Omit to leave unchanged.")] int? legalEntityId = null,
        [Description("Optional shipment cost set display name. Omit to leave unchanged.")] string name = null,
        [Description("Optional active flag. Omit to leave unchanged.")] bool? isActive = null,
        [Description("Optional explicit order position within the legal entity. Omit to leave unchanged.")] int? orderPosition = null,
        [Description("Optional VAT factor selector used by the existing shop runtime, usually 0 or 1.")] int? vatFactorToUse = null,
        [Description("Optional catch-all flag. Omit to leave unchanged.")] bool? isCatchAllCountries = null,
        [Description("Optional complete replacement country code array. Pass an empty array only when isCatchAllCountries=true.")] string[] countryCodes = null)
    {
        // Forwarded positionally in the service's order. A null countryCodes and an empty array
        // stay distinct values on the way through, and that difference is what separates "leave
        // unchanged" from "clear".
        return projectReadService.UpdateShopShipmentCostSet(
            projectPath,
            shipmentCostSetId,
            legalEntityId,
            name,
            isActive,
            orderPosition,
            vatFactorToUse,
            isCatchAllCountries,
            countryCodes);
    }

    /// <summary>
    /// Takes two independent confirmation flags, both false by default. One confirms the permanent
    /// delete; the other allows the set's contained rows to be deleted with it.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_shipment_cost_set_delete",
        Title = "Delete a NorvoFen shop shipment cost set",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Permanently deletes a shipment cost set. Refuses deletion unless confirmPermanentDelete is true and contained shipment cost rows are explicitly allowed.")]
    public static ShopShipmentCostSetMutationResult DeleteShopShipmentCostSet(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shipment cost set ID returned by zp_shop_shipment_cost_sets_list.")] int shipmentCostSetId,
        [Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false,
        [Description("Set true to allow deleting contained shipment cost rows.")] bool deleteShipmentCosts = false)
    {
        // Both flags are forwarded as given. Their order, confirmPermanentDelete then
        // deleteShipmentCosts, matters because both are bool and a swap would not be caught by the
        // compiler.
        return projectReadService.DeleteShopShipmentCostSet(
            projectPath,
            shipmentCostSetId,
            confirmPermanentDelete,
            deleteShipmentCosts);
    }

    /// <summary>
    /// Read-only listing of text keys with their default, effective and overridden values. It is
    /// the discovery step for the update tool, which expects a key taken from this list.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_texts_list",
        Title = "List NorvoFen shop texts",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists known shop text keys, default values, effective values, and persisted language-specific overrides. Call before zp_shop_text_update.")]
    public static ShopTextsListResult ListShopTexts(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional language code such as DE or EN. Omit to return all known/default/persisted shop-text languages.")] string languageCode = null)
    {
        // languageCode is nullable: null returns every language, and any other value is forwarded
        // as given, with no case normalization here.
        return projectReadService.ListShopTexts(projectPath, languageCode);
    }

    /// <summary>
    /// Sets or clears one override for a key and language. It is marked idempotent because writing
    /// the same value, or resetting twice, ends in the same stored state. value defaults to null,
    /// so a reset call can leave it out.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_text_update",
        Title = "Update a NorvoFen shop text override",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Sets or resets one language-specific override for a known shop text key. Call zp_shop_texts_list first to discover keys and defaults.")]
    public static ShopTextMutationResult UpdateShopText(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Known shop text key returned by zp_shop_texts_list.")] string key,
        [Description("Language code to update, e.g. DE or EN.")] string languageCode,
        [Description("New text value. HTML-valued shop texts expect the same HTML fragment format as the desktop shop text editor.")] string value = null,
        [Description("Set true to remove the stored override and fall back to the installed default value.")] bool resetToDefault = false)
    {
        // key and languageCode are adjacent strings passed positionally, and so are value and,
        // later, resetToDefault. How a call that supplies a value and also sets resetToDefault is
        // treated is not decided in this method.
        return projectReadService.UpdateShopText(
            projectPath,
            key,
            languageCode,
            value,
            resetToDefault);
    }

    /// <summary>
    /// Local read-only check, marked OpenWorld=false in line with its description that the online
    /// backend is not contacted. The returned issues carry hints naming tools a client may call
    /// next.
    /// </summary>
    [McpServerTool(
        Name = "zp_shop_validate",
        Title = "Validate NorvoFen shop configuration",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Runs read-only local shop validation checks and returns structured issues with related/fix tool hints. It does not execute UI fix actions or contact the online shop backend.")]
    public static ShopValidationResult ValidateShop(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("When true, skips the heavier option-value, category, and article completeness checks, similar to build-time quick validation.")] bool quickMode = false)
    {
        // quickMode defaults to false, so a plain call runs the full set of checks. Passing true
        // skips the heavier completeness checks in exchange for speed.
        return projectReadService.ValidateShop(projectPath, quickMode);
    }

    /// <summary>
    /// Read-only listing of saved import configurations. Its unique_id values are the
    /// configurationUniqueId inputs of the update and delete tools.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_ad_import_configs_list",
        Title = "List NorvoFen Active Directory import configurations",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists saved Active Directory import configurations for user management. LDAP passwords are never returned and LDAP is not contacted.")]
    public static UserManagementActiveDirectoryImportConfigurationsResult ListUserManagementActiveDirectoryImportConfigurations(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // Only projectPath is taken, so the whole list is returned, with no filter or limit
        // applied at this layer.
        return projectReadService.ListUserManagementActiveDirectoryImportConfigurations(projectPath);
    }

    /// <summary>
    /// Saves settings only; creating a configuration does not run an import. Only name is required.
    /// The three behavior flags default to true and both import modes to All, so a minimal call
    /// with just projectPath and name still yields a fully populated configuration.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_ad_import_config_create",
        Title = "Create NorvoFen Active Directory import configuration",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a saved Active Directory import configuration for user management. LDAP password is write-only. It does not execute an import.")]
    public static UserManagementActiveDirectoryImportConfigurationMutationResult CreateUserManagementActiveDirectoryImportConfiguration(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Required configuration display name.")] string name,
        [Description("Optional LDAP server name or URL.")] string ldapServer = null,
        [Description("Optional LDAP base DN.")] string ldapBaseDn = null,
        [Description("Optional LDAP user name.")] string ldapUserName = null,
        [Description("Optional write-only LDAP password. The value is stored encrypted and never returned.")] string ldapPassword = null,
        [Description("Optional login domain name.")] string loginDomainName = null,
        [Description("Group import mode. Allowed names: All, IncludeSelected, ExcludeSelected.")] string importGroupMode = "All",
        [Description("User import mode. Allowed names: All, IncludeSelected, ExcludeSelected.")] string importUserMode = "All",
        [Description("Optional selected Active Directory group GUIDs. Used by IncludeSelected/ExcludeSelected modes.")] string[] selectedGroupIds = null,
        [Description("Optional selected Active Directory user GUIDs. Used by IncludeSelected/ExcludeSelected modes.")] string[] selectedUserIds = null,
        [Description("Deactivate existing local users that are no longer found by the import.")] bool deactivateNotFoundUsers = true,
        [Description("Disconnect users from groups where they are no longer AD members.")] bool disconnectUsersFromNonMemberGroups = true,
        [Description("Connect imported users with their imported groups.")] bool connectUsersWithGroups = true)
    {
        // Fourteen arguments are passed positionally, starting with nine consecutive strings from
        // projectPath to importUserMode. A reordered service signature would still compile and
        // misplace values, for example ldapPassword arriving as ldapUserName. The two GUID arrays
        // and the three bools follow in the same order as the parameters above.
        return projectReadService.CreateUserManagementActiveDirectoryImportConfiguration(
            projectPath,
            name,
            ldapServer,
            ldapBaseDn,
            ldapUserName,
            ldapPassword,
            loginDomainName,
            importGroupMode,
            importUserMode,
            selectedGroupIds,
            selectedUserIds,
            deactivateNotFoundUsers,
            disconnectUsersFromNonMemberGroups,
            connectUsersWithGroups);
    }

    /// <summary>
    /// Every field after the ID defaults to null, which means "unchanged", while an empty string or
    /// empty array clears the field, so null and empty are two different requests. The two mode
    /// names and the three flags have no clearing form: they are either null or a new value.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_ad_import_config_update",
        Title = "Update NorvoFen Active Directory import configuration",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates a saved Active Directory import configuration. Omitted fields stay unchanged; LDAP password is write-only. It does not execute an import.")]
    public static UserManagementActiveDirectoryImportConfigurationMutationResult UpdateUserManagementActiveDirectoryImportConfiguration(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Configuration unique_id returned by zp_user_management_ad_import_configs_list.")] string configurationUniqueId,
        [Description("Optional replacement display name.")] string name = null,
        [Description("Optional replacement LDAP server. Empty clears it.")] string ldapServer = null,
        [Description("Optional replacement LDAP base DN. Empty clears it.")] string ldapBaseDn = null,
        [Description("Optional replacement LDAP user name. Empty clears it.")] string ldapUserName = null,
        [Description("Optional write-only replacement LDAP password. Empty clears it.")] string ldapPassword = null,
        [Description("Optional replacement login domain name. Empty clears it.")] string loginDomainName = null,
        [Description("Optional replacement group import mode. Allowed names: All, IncludeSelected, ExcludeSelected.")] string importGroupMode = null,
        [Description("Optional replacement user import mode. Allowed names: All, IncludeSelected, ExcludeSelected.")] string importUserMode = null,
        [Description("Optional replacement selected Active Directory group GUIDs. Empty clears the list.")] string[] selectedGroupIds = null,
        [Description("Optional replacement selected Active Directory user GUIDs. Empty clears the list.")] string[] selectedUserIds = null,
        [Description("Optional replacement deactivate-not-found-users flag.")] bool? deactivateNotFoundUsers = null,
        [Description("Optional replacement disconnect-users-from-non-member-groups flag.")] bool? disconnectUsersFromNonMemberGroups = null,
        [Description("Optional replacement connect-users-with-groups flag.")] bool? connectUsersWithGroups = null)
    {
        // Forwarded positionally, with null and empty values kept apart. The ldapPassword argument
        // passes straight through; its encryption and the rule that it is never returned are not
        // applied in this method.
        return projectReadService.UpdateUserManagementActiveDirectoryImportConfiguration(
            projectPath,
            configurationUniqueId,
            name,
            ldapServer,
            ldapBaseDn,
            ldapUserName,
            ldapPassword,
            loginDomainName,
            importGroupMode,
            importUserMode,
            selectedGroupIds,
            selectedUserIds,
            deactivateNotFoundUsers,
            disconnectUsersFromNonMemberGroups,
            connectUsersWithGroups);
    }

    /// <summary>
    /// Deletes only the saved configuration, not any users or groups. confirmDeleteConfiguration
    /// defaults to false. The tool is marked non-idempotent because the first successful call
    /// removes the configuration.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_ad_import_config_delete",
        Title = "Delete NorvoFen Active Directory import configuration",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Deletes one saved Active Directory import configuration. Requires confirmDeleteConfiguration=true. It does not delete users or groups.")]
    public static UserManagementActiveDirectoryImportConfigurationMutationResult DeleteUserManagementActiveDirectoryImportConfiguration(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Configuration unique_id returned by zp_user_management_ad_import_configs_list.")] string configurationUniqueId,
        [Description("Must be true to confirm the permanent configuration deletion.")] bool confirmDeleteConfiguration = false)
    {
        // The configuration ID is a string, unlike the numeric IDs of the shop tools, and is
        // forwarded without any format check.
        return projectReadService.DeleteUserManagementActiveDirectoryImportConfiguration(
            projectPath,
            configurationUniqueId,
            confirmDeleteConfiguration);
    }

    /// <summary>
    /// Read-only listing of project users with group IDs and role booleans. It is the only
    /// user-level read in this class and has no matching create or update tool here.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_users_list",
        Title = "List NorvoFen users",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists project users with sanitized metadata, group IDs, and role booleans. Passwords are never returned.")]
    public static UserManagementUsersResult ListUserManagementUsers(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Include inactive users. Defaults to true.")] bool includeInactive = true)
    {
        // includeInactive defaults to true, so a call without it lists inactive users as well;
        // passing false narrows the result to active users.
        return projectReadService.ListUserManagementUsers(projectPath, includeInactive);
    }
}
