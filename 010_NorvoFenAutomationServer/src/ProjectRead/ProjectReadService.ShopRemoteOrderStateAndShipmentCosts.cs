/*
 * Exposes automation operations for a project's shop: one changes an order's state on the
 * published remote shop backend, and three create, update or permanently delete shipment cost rows
 * in the local project database. Every public method runs its work inside OpenProject, whose
 * callback receives the loaded project and its resolved path. Remote calls go through
 * CallRemoteShopBackend so that an outdated backend surfaces as a clear error. Local writes are
 * validated before they are stored, then the shop is marked dirty. Each method returns a result
 * built by a shared factory, which bundles tool metadata, mutation details, project info and shop
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using RuntimeShopControllers = NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using RuntimeWebbingProjects = NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Changes the state of one order on the remote shop backend; local project files are not
    /// written. Arguments that need no project are checked before the project is opened, so bad
    /// input fails fast. The fetch source and custom URL are resolved inside the callback.
    /// </summary>
    public ShopRemoteOrderBackendMutationResult UpdateRemoteShopOrderState(
        string projectPath,
        int orderId,
        int state,
        string user,
        string remarks,
        bool confirmUpdateOrderState,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        // The explicit confirmation is checked before any other argument, so a call without it is
        // rejected even when its other inputs are valid.
        if (!confirmUpdateOrderState)
        {
            throw new ArgumentException(
                "Die Remote-Shop-Bestellstatusänderung benötigt confirmUpdateOrderState=true, weil sie die veröffentlichte Shop-Backend-Datenbank ändert.",
                nameof(confirmUpdateOrderState));
        }

        EnsurePositiveRemoteShopId(orderId, nameof(orderId));
        // Accepts 0 through 9 inclusive, which matches the ten enum values listed in the tool
        // notes below; for example, 3 is accepted and 10 is rejected.
        if (state is < 0 or > 9)
        {
            throw new ArgumentException("state muss ein gültiger ShopOrderState-Wert zwischen 0 und 9 sein.", nameof(state));
        }

        var normalizedUser = NormalizeRequired(user, nameof(user));
        // Blank or missing remarks become an empty string, so the backend always receives a
        // non-null remark.
        var normalizedRemarks = NormalizeOptional(remarks) ?? string.Empty;

        return OpenProject(projectPath, packagingFolderPath: packagingFolderPath, operation: (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var resolvedFetchSource = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            // Runs after the fetch source is parsed, because the check needs the resolved enum
            // value and not the raw string.
            EnsureCustomRemoteShopBaseUrl(resolvedFetchSource, customBaseUrl);
            // The start and finish timestamps bracket only the creation of the caller and the
            // remote call, and are reported in the mutation info as UTC.
            var started = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, shop, resolvedFetchSource, customBaseUrl);
            // Whatever ModifyOrderState returns is discarded. A failure throws out of this method,
            // so a result is only built after the remote call returns.
            CallRemoteShopBackend(
                () => caller.ModifyOrderState(orderId, state, normalizedUser, normalizedRemarks),
                "modify-order-state");
            var finished = DateTime.UtcNow;

            var refresh = CreateRemoteShopBackendRefreshInfo(
                "Die veröffentlichte Remote-Shop-Backend-Datenbank wurde geändert; lokale Projektdateien, Preview und generierte Website-Ausgabe sind dadurch nicht dirty. Rufe zp_shop_remote_order_get auf, um Status und Event zu prüfen, und wiederhole diese Mutation nur, wenn ein weiterer persistenter Status-/Event-Schritt beabsichtigt ist.");
            return new ShopRemoteOrderBackendMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_order_state_update",
                    "A remote order state was changed through the published shop backend API and a backend event was appended.",
                    ["Call zp_shop_remote_order_get to verify the new order state and event if needed.", "Do not repeat this call unless another persistent state event is intended."],
                    ["zp_shop_remote_order_get", "zp_shop_remote_orders_list", "zp_shop_remote_backend_session_create", "zp_usage_guide"],
                    ["This tool contacts and mutates the configured online shop backend unless fetchSource=custom is supplied.", "It does not change the local project database and does not publish files.", "It requires confirmUpdateOrderState=true because the remote backend change is persistent.", "Allowed state values follow the PHP ShopOrderState enum: 0 Offen, 1 Fehler während der Bestellung, 2 Bestellt, 3 Versandt, 4 Zugestellt, 5 Storniert, 6 In Bearbeitung, 7 Gepackt, 8 Widerruf eingeleitet, 9 Widerruf bestätigt."]),
                new AutomationMutationInfo("update_remote_shop_order_state", true, ["RemoteOrderState", "RemoteOrderEvent"], [], refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                new ShopRemoteOrderBackendMutationInfo(
                    "update_order_state",
                    orderId,
                    resolvedFetchSource.ToString(),
                    customBaseUrl,
                    started,
                    finished,
                    true));
        });
    }

    // The tools' default and the upper bound they name ("defaults to 100 ... up to 5000").
    private const int DefaultRemoteShopMaxResults = 100;
    /// <summary>
    /// Inclusive upper bound enforced by NormalizeRemoteShopMaxResults and used in its error
    /// message.
    /// </summary>
    private const int MaximumRemoteShopMaxResults = 5000;

    /// <summary>
    /// Validates the value and returns it unchanged; it does not clamp. Values of 0 or below and
    /// values above 5000 throw instead of falling back to a default, so 5000 passes and 5001 fails.
    /// </summary>
    private static int NormalizeRemoteShopMaxResults(int maxResults)
    {
        if (maxResults is < 1 or > MaximumRemoteShopMaxResults)
        {
            throw new ArgumentException(
                $"maxResults muss zwischen 1 und {MaximumRemoteShopMaxResults} liegen.",
                nameof(maxResults));
        }

        return maxResults;
    }

    /// <summary>
    /// Only strictly positive IDs pass, so 0 and negative numbers throw with the caller's parameter
    /// name attached.
    /// </summary>
    private static void EnsurePositiveRemoteShopId(int id, string parameterName)
    {
        if (id <= 0)
        {
            throw new ArgumentException("Die ID muss größer als 0 sein.", parameterName);
        }
    }

    /// <summary>
    /// Only the custom fetch source needs a base URL; for any other source, customBaseUrl is
    /// ignored here even if it is supplied.
    /// </summary>
    private static void EnsureCustomRemoteShopBaseUrl(ShopBackendWebApiCallerFetchSource fetchSource, string? customBaseUrl)
    {
        if (fetchSource == ShopBackendWebApiCallerFetchSource.CustomUrl && string.IsNullOrWhiteSpace(customBaseUrl))
        {
            throw new ArgumentException("customBaseUrl muss angegeben werden, wenn fetchSource=custom ist.", nameof(customBaseUrl));
        }
    }

    /// <summary>
    /// Packs query timing and counts into the info record. The truncation flag is true only when
    /// both counts are known and fewer rows came back than exist. For example, total 250 and
    /// returned 100 gives true; total 100 and returned 100 gives false; an unknown total gives
    /// false.
    /// </summary>
    private static ShopRemoteBackendQueryInfo CreateRemoteShopQueryInfo(
        ShopBackendWebApiCallerFetchSource fetchSource,
        string? customBaseUrl,
        int? maxResults,
        int? totalCount,
        int? returnedCount,
        DateTime started,
        DateTime finished)
    {
        return new ShopRemoteBackendQueryInfo(
            fetchSource.ToString(),
            customBaseUrl,
            maxResults,
            totalCount,
            returnedCount,
            totalCount.HasValue && returnedCount.HasValue && returnedCount.Value < totalCount.Value,
            true,
            started,
            finished);
    }

    /// <summary>
    /// Invokes the remote call and turns only the backend's unknown-action failures into a message
    /// asking for the site to be republished. Any other exception passes through unchanged.
    /// </summary>
    private static T CallRemoteShopBackend<T>(Func<T> call, string action)
    {
        try
        {
            return call();
        }
        catch (Exception ex) when (IsUnsupportedRemoteShopBackendAction(ex))
        {
            throw new InvalidOperationException(
                $"Das veröffentlichte Shop-Backend unterstützt die Action „{action}“ noch nicht. Bitte veröffentlichen Sie die Website mit einer aktuellen Shop-PHP-Version erneut.",
                ex);
        }
    }

    /// <summary>
    /// Detects the unknown-action reply in both German and English, case-insensitively. It checks
    /// the exception message first, then any raw backend JSON stored under the resultJson key of
    /// Exception.Data.
    /// </summary>
    private static bool IsUnsupportedRemoteShopBackendAction(Exception exception)
    {
        if (exception.Message.Contains("Unbekannte Action", StringComparison.OrdinalIgnoreCase)
            || exception.Message.Contains("Unknown action", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // The Data entry may be absent; the null-conditional turns that into null, which makes the
        // method return false.
        var resultJson = exception.Data["resultJson"]?.ToString();
        return resultJson is not null
            && (resultJson.Contains("Unbekannte Action", StringComparison.OrdinalIgnoreCase)
                || resultJson.Contains("Unknown action", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Returns the items of a JSON array as standalone elements. A null, empty or whitespace input
    /// becomes an empty list, and a non-array root such as an object throws.
    /// </summary>
    private static IReadOnlyList<JsonElement> ParseJsonArrayElements(string json)
    {
        var element = ParseJsonElement(string.IsNullOrWhiteSpace(json) ? "[]" : json);
        if (element.ValueKind != JsonValueKind.Array)
        {
            throw new InvalidOperationException("Das Online-Shop-Backend hat keine JSON-Liste zurückgegeben.");
        }

        // Each item is cloned so that it remains usable after the JsonDocument created in
        // ParseJsonElement is disposed.
        return element
            .EnumerateArray()
            .Select(static item => item.Clone())
            .ToArray();
    }

    /// <summary>
    /// Parses the text and returns a detached clone of the root. Blank input is parsed as the JSON
    /// literal null, which yields a Null element instead of a parse error.
    /// </summary>
    private static JsonElement ParseJsonElement(string json)
    {
        // The document rents pooled memory and is disposed at the end of the method. The returned
        // element would be invalid without the Clone call below.
        using var document = JsonDocument.Parse(string.IsNullOrWhiteSpace(json) ? "null" : json);
        return document.RootElement.Clone();
    }

    #region Shop shipment costs

    /// <summary>
    /// Creates a shipment cost row under an existing set. The set is looked up first, so an unknown
    /// set ID throws before any row is built. The kind and amount mode arrive as enum names and are
    /// parsed, and the default arguments produce an active, price-based row with an absolute amount
    /// of zero.
    /// </summary>
    public ShopShipmentCostMutationResult CreateShopShipmentCost(
        string projectPath,
        int shipmentCostSetId,
        string name,
        string kind = nameof(ShopShipmentCostKind.PriceBased),
        bool isActive = true,
        decimal amount = 0,
        string amountMode = nameof(ShopAmountMode.Absolute),
        bool isFreeShipping = false,
        decimal startOrderPrice = 0,
        decimal endOrderPrice = 0,
        decimal startWeight = 0,
        decimal endWeight = 0)
    {
        return OpenProject(projectPath, RuntimeWebbingProjects.ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var sets = new RuntimeShopControllers.ShopShipmentCostSetController(shop);
            var set = GetShopShipmentCostSet(sets, shipmentCostSetId, nameof(shipmentCostSetId));
            var controller = new RuntimeShopControllers.ShopShipmentCostController(shop);
            // Both the foreign key and the navigation property are set from the looked-up set, so
            // the new row points at the same set both ways.
            var shipmentCost = new ShopShipmentCostModel
            {
                ShipmentCostSetId = set.Id ?? 0,
                ShipmentCostSet = set,
                Name = NormalizeRequired(name, nameof(name)),
                Kind = ParseShopShipmentCostKind(kind, nameof(kind)),
                IsActive = isActive,
                Amount = amount,
                AmountMode = ParseShopAmountMode(amountMode, nameof(amountMode)),
                IsFreeShipping = isFreeShipping,
                StartOrderPrice = startOrderPrice,
                EndOrderPrice = endOrderPrice,
                StartWeight = startWeight,
                EndWeight = endWeight
            };
            // Validation comes before storing, so a row that breaks the rules never reaches the
            // controller.
            ValidateShopShipmentCost(shipmentCost);
            controller.StoreForAutomation(shipmentCost);

            var warnings = new List<string>();
            // Marking dirty can add warnings to the list instead of throwing; those warnings are
            // returned in the mutation info.
            MarkShopDirtyIfPossible(shop, "Shop-Versandkostenzeile wurde per AutomationServer erstellt.", warnings);

            return CreateShopShipmentCostMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_shipment_cost_create",
                "A shop shipment cost row was created through the runtime shop shipment model.",
                "create_shop_shipment_cost",
                true,
                ["ShipmentCost"],
                warnings,
                ToShopShipmentCostInfo(shipmentCost),
                null);
        });
    }

    /// <summary>
    /// Applies a partial update in which every null argument leaves its field as it is. Each setter
    /// helper receives the name of the field it may record, and the collected names decide whether
    /// anything is stored and are reported back as the changed fields.
    /// </summary>
    public ShopShipmentCostMutationResult UpdateShopShipmentCost(
        string projectPath,
        int shipmentCostId,
        int? shipmentCostSetId = null,
        string? name = null,
        string? kind = null,
        bool? isActive = null,
        decimal? amount = null,
        string? amountMode = null,
        bool? isFreeShipping = null,
        decimal? startOrderPrice = null,
        decimal? endOrderPrice = null,
        decimal? startWeight = null,
        decimal? endWeight = null)
    {
        return OpenProject(projectPath, RuntimeWebbingProjects.ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var sets = new RuntimeShopControllers.ShopShipmentCostSetController(shop);
            var controller = new RuntimeShopControllers.ShopShipmentCostController(shop);
            var shipmentCost = GetShopShipmentCost(controller, shipmentCostId, nameof(shipmentCostId));
            var changedFields = new List<string>();

            if (shipmentCostSetId.HasValue)
            {
                // The new set must exist. The navigation property is replaced even when the ID is
                // unchanged, so the row refers to the set object that was just loaded.
                var set = GetShopShipmentCostSet(sets, shipmentCostSetId.Value, nameof(shipmentCostSetId));
                SetIfChanged(changedFields, nameof(ShopShipmentCostModel.ShipmentCostSetId), () => shipmentCost.ShipmentCostSetId, value => shipmentCost.ShipmentCostSetId = value, set.Id ?? 0);
                shipmentCost.ShipmentCostSet = set;
            }

            SetOptionalStringIfChanged(changedFields, nameof(ShopShipmentCostModel.Name), () => shipmentCost.Name, value => shipmentCost.Name = value, name);
            // The kind and amount mode are parsed only when supplied, so an invalid name throws
            // only when the caller actually tries to change that field.
            if (kind is not null) SetIfChanged(changedFields, nameof(ShopShipmentCostModel.Kind), () => shipmentCost.Kind, value => shipmentCost.Kind = value, ParseShopShipmentCostKind(kind, nameof(kind)));
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostModel.IsActive), () => shipmentCost.IsActive, value => shipmentCost.IsActive = value, isActive);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostModel.Amount), () => shipmentCost.Amount, value => shipmentCost.Amount = value, amount);
            if (amountMode is not null) SetIfChanged(changedFields, nameof(ShopShipmentCostModel.AmountMode), () => shipmentCost.AmountMode, value => shipmentCost.AmountMode = value, ParseShopAmountMode(amountMode, nameof(amountMode)));
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostModel.IsFreeShipping), () => shipmentCost.IsFreeShipping, value => shipmentCost.IsFreeShipping = value, isFreeShipping);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostModel.StartOrderPrice), () => shipmentCost.StartOrderPrice, value => shipmentCost.StartOrderPrice = value, startOrderPrice);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostModel.EndOrderPrice), () => shipmentCost.EndOrderPrice, value => shipmentCost.EndOrderPrice = value, endOrderPrice);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostModel.StartWeight), () => shipmentCost.StartWeight, value => shipmentCost.StartWeight = value, startWeight);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostModel.EndWeight), () => shipmentCost.EndWeight, value => shipmentCost.EndWeight = value, endWeight);

            // Validation runs on the merged row whether or not anything changed, so the stored
            // values and the new values must pass together. For example, a new end price is
            // checked against the existing start price.
            ValidateShopShipmentCost(shipmentCost);

            var warnings = new List<string>();
            // When nothing changed, the row is not stored and the shop is not marked dirty, and
            // the result reports changed as false.
            if (changedFields.Count > 0)
            {
                controller.StoreForAutomation(shipmentCost);
                MarkShopDirtyIfPossible(shop, "Shop-Versandkostenzeile wurde per AutomationServer geändert.", warnings);
            }

            return CreateShopShipmentCostMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_shipment_cost_update",
                "The requested shop shipment cost row was updated through the runtime shop shipment model.",
                "update_shop_shipment_cost",
                changedFields.Count > 0,
                changedFields,
                warnings,
                ToShopShipmentCostInfo(shipmentCost),
                null);
        });
    }

    /// <summary>
    /// Permanently deletes one shipment cost row. The project is opened read-write before the
    /// confirmation flag is checked, and an unconfirmed call throws before the row is looked up.
    /// </summary>
    public ShopShipmentCostMutationResult DeleteShopShipmentCost(
        string projectPath,
        int shipmentCostId,
        bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, RuntimeWebbingProjects.ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um die Shop-Versandkostenzeile dauerhaft zu löschen.");
            }

            var shop = EnsureReadableShop(project);
            var controller = new RuntimeShopControllers.ShopShipmentCostController(shop);
            var shipmentCost = GetShopShipmentCost(controller, shipmentCostId, nameof(shipmentCostId));
            // The row is converted to its info record before deletion, so the response can still
            // describe the removed row.
            var deleted = ToShopShipmentCostInfo(shipmentCost);
            var warnings = new List<string>();
            // Deletion is followed by marking the shop dirty, and the result always reports
            // changed as true with ShipmentCost as the affected field.
            controller.DeleteForAutomation(shipmentCost);
            MarkShopDirtyIfPossible(shop, "Shop-Versandkostenzeile wurde per AutomationServer gelöscht.", warnings);

            return CreateShopShipmentCostMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_shipment_cost_delete",
                "The requested shop shipment cost row was permanently deleted through the runtime shop shipment model.",
                "delete_shop_shipment_cost",
                true,
                ["ShipmentCost"],
                warnings,
                null,
                deleted);
        });
    }

    /// <summary>
    /// Builds the result for shipment cost set operations. The caller's warnings are copied into a
    /// new list so that MarkShopOutputDirtyForAutomation can add its own warnings, and the returned
    /// refresh info goes into the mutation info.
    /// </summary>
    private static ShopShipmentCostSetMutationResult CreateShopShipmentCostSetMutationResult(
        RuntimeWebbingProjects.WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopShipmentCostSetInfo? shipmentCostSet = null,
        ShopShipmentCostSetInfo? deletedShipmentCostSet = null)
    {
        // Copying the list keeps the caller's list unchanged while further warnings are collected
        // here.
        var allWarnings = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(
            project,
            changed,
            allWarnings,
            "Shop-Versandkosten-Sets wurden per AutomationServer geändert.");

        return new ShopShipmentCostSetMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_shipment_cost_sets_list to refresh shipment cost set IDs and contained cost rows.",
                    "Call zp_shop_legal_entities_list when legal entity assignment should be inspected."
                ],
                [
                    "zp_shop_shipment_cost_sets_list",
                    "zp_shop_legal_entities_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                ],
                [
                    "Shop shipment writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output."
                ]),
            new AutomationMutationInfo(operation, changed, changedFields, allWarnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            shipmentCostSet,
            deletedShipmentCostSet);
    }

    /// <summary>
    /// Builds the shared result for shipment cost row operations. Create and update fill in the row
    /// info; delete fills in only the deleted-row info.
    /// </summary>
    private static ShopShipmentCostMutationResult CreateShopShipmentCostMutationResult(
        RuntimeWebbingProjects.WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopShipmentCostInfo? shipmentCost,
        ShopShipmentCostInfo? deletedShipmentCost)
    {
        var allWarnings = warnings.ToList();
        // The changed flag passed by the caller is forwarded, and the returned refresh info is
        // placed in the mutation info.
        var refresh = MarkShopOutputDirtyForAutomation(
            project,
            changed,
            allWarnings,
            "Shop-Versandkosten wurden per AutomationServer geändert.");

        return new ShopShipmentCostMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_shipment_cost_sets_list to refresh nested shipment cost rows.",
                    "Use shipmentCostSetId from that list for new rows."
                ],
                [
                    "zp_shop_shipment_cost_sets_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                ],
                [
                    "Shop shipment writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output."
                ]),
            new AutomationMutationInfo(operation, changed, changedFields, allWarnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            shipmentCost,
            deletedShipmentCost);
    }

    /// <summary>
    /// Converts a set and its rows into an info record with a stable order. Null collections become
    /// empty lists, and the reported count always equals the number of rows in the list.
    /// </summary>
    private static ShopShipmentCostSetInfo ToShopShipmentCostSetInfo(ShopShipmentCostSetModel shipmentCostSet)
    {
        // Rows are ordered by kind, then start order price, then start weight, then ID, with a
        // missing ID treated as 0. For example, two rows of the same kind starting at 0 and 50
        // appear in that order, whatever their IDs are.
        var shipmentCosts = (shipmentCostSet.ShipmentCosts ?? new List<ShopShipmentCostModel>())
            .OrderBy(cost => cost.Kind)
            .ThenBy(cost => cost.StartOrderPrice)
            .ThenBy(cost => cost.StartWeight)
            .ThenBy(cost => cost.Id ?? 0)
            .Select(ToShopShipmentCostInfo)
            .ToList();

        return new ShopShipmentCostSetInfo(
            shipmentCostSet.Id ?? 0,
            shipmentCostSet.LegalEntityId,
            shipmentCostSet.LegalEntity?.Name,
            shipmentCostSet.Name,
            shipmentCostSet.IsActive,
            shipmentCostSet.OrderPosition,
            shipmentCostSet.VatFactorToUse,
            shipmentCostSet.IsCatchAllCountries,
            (shipmentCostSet.CountryCodes ?? new List<string>()).OrderBy(code => code, StringComparer.OrdinalIgnoreCase).ToList(),
            shipmentCosts.Count,
            shipmentCosts);
    }

    /// <summary>
    /// Flattens one row into its info record. Enums are written as their names, and a row without
    /// an ID reports 0.
    /// </summary>
    private static ShopShipmentCostInfo ToShopShipmentCostInfo(ShopShipmentCostModel shipmentCost)
    {
        return new ShopShipmentCostInfo(
            shipmentCost.Id ?? 0,
            shipmentCost.ShipmentCostSetId,
            shipmentCost.Kind.ToString(),
            shipmentCost.Name,
            shipmentCost.StartOrderPrice,
            shipmentCost.EndOrderPrice,
            shipmentCost.StartWeight,
            shipmentCost.EndWeight,
            shipmentCost.IsActive,
            shipmentCost.OrderPosition,
            shipmentCost.IsFreeShipping,
            shipmentCost.Amount,
            shipmentCost.AmountMode.ToString());
    }

    /// <summary>
    /// Finds a set by ID with a linear search over every set returned by the controller. A value of
    /// 0 or below throws ArgumentOutOfRangeException, and a positive ID with no matching set throws
    /// InvalidOperationException.
    /// </summary>
    private static ShopShipmentCostSetModel GetShopShipmentCostSet(
        RuntimeShopControllers.ShopShipmentCostSetController shipmentCostSetController,
        int shipmentCostSetId,
        string parameterName)
    {
        if (shipmentCostSetId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, shipmentCostSetId, "Eine gültige Shop-Versandkosten-Set-ID muss größer als 0 sein.");
        }

        // Sets without an ID are compared as 0, and an ID of 0 never reaches this point, so they
        // can never match.
        return shipmentCostSetController.GetAllForAutomation().FirstOrDefault(set => (set.Id ?? 0) == shipmentCostSetId)
            ?? throw new InvalidOperationException($"Das Shop-Versandkosten-Set mit ID {shipmentCostSetId} wurde nicht gefunden.");
    }

    #endregion
}
