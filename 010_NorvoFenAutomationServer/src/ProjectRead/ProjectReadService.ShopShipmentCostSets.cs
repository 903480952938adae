/*
 * Lists, creates, updates and deletes shop shipment cost sets in a project, and also holds helpers
 * that look up, normalize, parse and validate shipment cost data. Each public method runs inside
 * OpenProject, read-only for listing and writable for changes, checks that the shop is readable,
 * and builds controllers over it. Lookups and uniqueness checks scan the full result of
 * GetAllForAutomation. Every mutation follows the same order: load or build the model, apply the
 * inputs, validate it against the legal entity's other sets, store or delete it, mark the shop
 * dirty, then wrap the outcome in a mutation result.
 */
using System.IO.Compression;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeApp;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Rejects non-positive ids before any lookup, then scans every row linearly. A row whose Id is
    /// null compares as 0, so it can never match, since the id is known to be positive here. When
    /// nothing matches, an InvalidOperationException replaces the null.
    /// </summary>
    static ShopShipmentCostModel GetShopShipmentCost(ShopShipmentCostController shipmentCostController, int shipmentCostId, string parameterName)
    {
        if (shipmentCostId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, shipmentCostId, "Eine gültige Shop-Versandkostenzeilen-ID muss größer als 0 sein.");
        }

        return shipmentCostController.GetAllForAutomation().FirstOrDefault(cost => cost.Id.GetValueOrDefault() == shipmentCostId)
            ?? throw new InvalidOperationException($"Die Shop-Versandkostenzeile mit ID {shipmentCostId} wurde nicht gefunden.");
    }

    /// <summary>
    /// Only sets of the given legal entity count, and gaps are kept rather than filled. For
    /// example, existing positions 1, 4 and 2 give 5, and an entity with no sets gives 1.
    /// </summary>
    static int GetNextShopShipmentCostSetOrderPosition(ShopShipmentCostSetController shipmentCostSetController, int legalEntityId)
    {
        var existingSets = shipmentCostSetController.GetAllForAutomation().Where(set => set.LegalEntityId == legalEntityId).ToArray();
        return existingSets.Length == 0 ? 1 : existingSets.Max(set => set.OrderPosition) + 1;
    }

    /// <summary>
    /// A null array yields an empty list. Entries that NormalizeOptional maps to null are dropped.
    /// The rest are uppercased, deduplicated ignoring case and sorted, so ["de", "AT", "De"]
    /// becomes ["AT", "DE"]. UpdateShopShipmentCostSet relies on this sorted form for its change
    /// comparison.
    /// </summary>
    static IReadOnlyList<string> NormalizeCountryCodes(string[]? countryCodes)
    {
        return (countryCodes ?? [])
            .Select(NormalizeOptional)
            .Where(code => code is not null)
            .Select(code => code!.ToUpperInvariant())
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .OrderBy(code => code, StringComparer.OrdinalIgnoreCase)
            .ToArray();
    }

    /// <summary>
    /// The English and German aliases for each kind are checked first. Anything else falls through
    /// to Enum.TryParse with case ignored.
    /// </summary>
    static ShopShipmentCostKind ParseShopShipmentCostKind(string value, string parameterName)
    {
        var normalized = NormalizeRequired(value, parameterName);

        if (normalized.EqualsNoCase("price")
            || normalized.EqualsNoCase("pricebased")
            || normalized.EqualsNoCase("price-based")
            || normalized.EqualsNoCase("preis")
            || normalized.EqualsNoCase("preisbasiert"))
        {
            return ShopShipmentCostKind.PriceBased;
        }

        if (normalized.EqualsNoCase("weight")
            || normalized.EqualsNoCase("weightbased")
            || normalized.EqualsNoCase("weight-based")
            || normalized.EqualsNoCase("gewicht")
            || normalized.EqualsNoCase("gewichtsbasiert"))
        {
            return ShopShipmentCostKind.WeightBased;
        }

        // Enum.TryParse also accepts numeric strings, so a value outside both named kinds can come
        // back here. ValidateShopShipmentCost rejects such a kind in its final branch.
        if (Enum.TryParse<ShopShipmentCostKind>(normalized, ignoreCase: true, out var kind))
        {
            return kind;
        }

        throw new ArgumentException("kind muss „PriceBased“ oder „WeightBased“ sein.", parameterName);
    }

    /// <summary>
    /// Runs its checks in order and throws InvalidOperationException on the first failure, so
    /// callers see only one message at a time. It is called before every store, so nothing is
    /// persisted when a check fails.
    /// </summary>
    static void ValidateShopShipmentCostSet(ShopShipmentCostSetController shipmentCostSetController, ShopShipmentCostSetModel shipmentCostSet)
    {
        if (string.IsNullOrWhiteSpace(shipmentCostSet.Name))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Versandkosten-Namen ein.");
        }

        if (shipmentCostSet.LegalEntityId <= 0)
        {
            throw new InvalidOperationException("Bitte geben Sie einen gültigen Shop-Mandanten an.");
        }

        if (shipmentCostSet.OrderPosition < 0)
        {
            throw new InvalidOperationException("Die Versandkosten-Reihenfolge darf nicht negativ sein.");
        }

        if (shipmentCostSet.VatFactorToUse < 0)
        {
            throw new InvalidOperationException("Der MwSt.-Satz-Index darf nicht negativ sein.");
        }

        // When LegalEntity is null or has no VAT factors, the array is empty and the index range
        // check below is skipped. Any non-negative index then passes.
        var legalEntity = shipmentCostSet.LegalEntity;
        var vatFactors = (legalEntity?.GetVatFactors()) ?? [];

        // The index is zero-based: with three factors, 0 to 2 pass and 3 throws.
        if (vatFactors.Length > 0 && shipmentCostSet.VatFactorToUse >= vatFactors.Length)
        {
            throw new InvalidOperationException("Der MwSt.-Satz-Index ist für den Shop-Mandanten nicht vorhanden.");
        }

        var countryCodes = shipmentCostSet.CountryCodes ?? [];

        // Only non-catch-all sets must carry codes. A catch-all set may still hold codes, and
        // those are neither required nor checked for duplicates.
        if (!shipmentCostSet.IsCatchAllCountries && countryCodes.Count <= 0)
        {
            throw new InvalidOperationException("Bitte geben Sie Länder-Codes an oder markieren Sie das Versandkosten-Set als Catch-All.");
        }

        if (!shipmentCostSet.IsCatchAllCountries)
        {
            // Collects the codes of the entity's other non-catch-all sets, excluding the set being
            // validated by Id, with null Ids counting as 0. Matching ignores case. A new set
            // therefore conflicts with any stored set of the same entity that already claims one
            // of its codes.
            var existingCountryCodes = shipmentCostSetController.GetAllForAutomation()
                .Where(set => set.LegalEntityId == shipmentCostSet.LegalEntityId
                    && set.Id.GetValueOrDefault() != shipmentCostSet.Id.GetValueOrDefault()
                    && !set.IsCatchAllCountries)
                .SelectMany(set => set.CountryCodes ?? [])
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

            // The reported code is the first conflict in this set's own (sorted) code order.
            var duplicatedCountryCode = countryCodes.FirstOrDefault(existingCountryCodes.Contains);

            if (duplicatedCountryCode is not null)
            {
                throw new InvalidOperationException($"Der Länder-Code „{duplicatedCountryCode}“ wird bereits in einem anderen Versandkosten-Set dieses Mandanten verwendet.");
            }
        }
    }

    /// <summary>
    /// Checks the name, the parent set id and the amount, then only the boundary pair that belongs
    /// to the selected kind. Both ends of that pair must be non-negative and the upper end strictly
    /// greater, so StartOrderPrice 50 with EndOrderPrice 50 throws. A percentage amount may range
    /// from 0 to 100 inclusive.
    /// </summary>
    static void ValidateShopShipmentCost(ShopShipmentCostModel shipmentCost)
    {
        if (string.IsNullOrWhiteSpace(shipmentCost.Name))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Versandkostenzeilen-Namen ein.");
        }

        if (shipmentCost.ShipmentCostSetId <= 0)
        {
            throw new InvalidOperationException("Bitte geben Sie ein gültiges Shop-Versandkosten-Set an.");
        }

        if (shipmentCost.Amount < 0)
        {
            throw new InvalidOperationException("Der Versandkostenbetrag darf nicht negativ sein.");
        }

        if (shipmentCost.AmountMode == ShopAmountMode.Percentage && shipmentCost.Amount > 100)
        {
            throw new InvalidOperationException("Der prozentuale Versandkostenbetrag darf nicht größer als 100 % sein.");
        }

        if (shipmentCost.Kind == ShopShipmentCostKind.PriceBased)
        {
            if (shipmentCost.StartOrderPrice < 0 || shipmentCost.EndOrderPrice < 0)
            {
                throw new InvalidOperationException("Preisgrenzen dürfen nicht negativ sein.");
            }

            if (shipmentCost.EndOrderPrice <= shipmentCost.StartOrderPrice)
            {
                throw new InvalidOperationException("Die obere Preisgrenze muss größer als die untere Preisgrenze sein.");
            }
        }
        else if (shipmentCost.Kind == ShopShipmentCostKind.WeightBased)
        {
            if (shipmentCost.StartWeight < 0 || shipmentCost.EndWeight < 0)
            {
                throw new InvalidOperationException("Gewichtsgrenzen dürfen nicht negativ sein.");
            }

            if (shipmentCost.EndWeight <= shipmentCost.StartWeight)
            {
                throw new InvalidOperationException("Die obere Gewichtsgrenze muss größer als die untere Gewichtsgrenze sein.");
            }
        }
        else
        {
            throw new InvalidOperationException("Bitte geben Sie eine gültige Versandkosten-Art an.");
        }
    }

    /// <summary>
    /// When legalEntityId is given, it is resolved first, so an unknown id throws instead of
    /// returning an empty list. The output is sorted by legal entity, then order position, then id,
    /// so repeated calls return a stable order.
    /// </summary>
    public ShopShipmentCostSetsListResult ListShopShipmentCostSets(string projectPath, int? legalEntityId = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadGlobals, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var legalEntityController = new ShopLegalEntityController(shop);

            if (legalEntityId is not null)
            {
                _ = GetShopLegalEntity(legalEntityController, legalEntityId.Value, nameof(legalEntityId));
            }

            var items = new ShopShipmentCostSetController(shop).GetAllForAutomation()
                .Where(set => legalEntityId is null || set.LegalEntityId == legalEntityId.Value)
                .OrderBy(set => set.LegalEntityId)
                .ThenBy(set => set.OrderPosition)
                .ThenBy(set => set.Id.GetValueOrDefault())
                .Select(ToShopShipmentCostSetInfo)
                .ToList();

            // The metadata strings give the calling client the tool name, usage hints, related
            // tools and preconditions, and the item count is repeated beside the items.
            return new ShopShipmentCostSetsListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_shipment_cost_sets_list",
                    "Use this result to inspect shipment cost set IDs, legal entity assignments, country coverage, and contained shipment cost rows before shipment mutations.",
                    ["Use shipment_cost_set.id as shipmentCostSetId for shipment cost tools.", "Call zp_shop_legal_entities_list first when you need a legalEntityId."],
                    ["zp_shop_summary_get", "zp_shop_legal_entities_list", "zp_shop_shipment_cost_set_create", "zp_shop_shipment_cost_create", "zp_usage_guide"],
                    ["The shop must be enabled and the shop database must be readable.", "Countries are exposed as ISO-like uppercase strings exactly as stored by the runtime model."]),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                items.Count,
                items);
        });
    }

    /// <summary>
    /// An omitted orderPosition places the set after the entity's current last position. The result
    /// always reports changed as true, because a new set is stored whenever validation passes.
    /// </summary>
    public ShopShipmentCostSetMutationResult CreateShopShipmentCostSet(
        string projectPath,
        int legalEntityId,
        string name,
        bool isActive = true,
        int? orderPosition = null,
        int vatFactorToUse = 0,
        bool isCatchAllCountries = false,
        string[]? countryCodes = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.Writable, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var legalEntityController = new ShopLegalEntityController(shop);
            var legalEntity = GetShopLegalEntity(legalEntityController, legalEntityId, nameof(legalEntityId));
            var shipmentCostSetController = new ShopShipmentCostSetController(shop);
            // LegalEntity is set alongside its id so that validation can check VatFactorToUse
            // against this entity's VAT factors.
            var shipmentCostSet = new ShopShipmentCostSetModel
            {
                LegalEntityId = legalEntity.Id.GetValueOrDefault(),
                LegalEntity = legalEntity,
                Name = NormalizeRequired(name, nameof(name)),
                IsActive = isActive,
                OrderPosition = orderPosition ?? GetNextShopShipmentCostSetOrderPosition(shipmentCostSetController, legalEntity.Id.GetValueOrDefault()),
                VatFactorToUse = vatFactorToUse,
                IsCatchAllCountries = isCatchAllCountries,
                CountryCodes = NormalizeCountryCodes(countryCodes).ToList()
            };

            // Validation must come before StoreForAutomation, because a failed check throws and
            // leaves storage untouched.
            ValidateShopShipmentCostSet(shipmentCostSetController, shipmentCostSet);
            shipmentCostSetController.StoreForAutomation(shipmentCostSet);

            List<string> warnings = [];
            // MarkShopDirtyIfPossible receives the warnings list, and whatever it adds is returned
            // to the caller.
            MarkShopDirtyIfPossible(shop, "Shop-Versandkosten-Set wurde per AutomationServer erstellt.", warnings);

            return CreateShopShipmentCostSetMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_shipment_cost_set_create",
                "A shop shipment cost set was created through the runtime shop shipment model.",
                "create_shop_shipment_cost_set",
                changed: true,
                changedFields: ["ShipmentCostSet"],
                warnings: warnings,
                shipmentCostSet: ToShopShipmentCostSetInfo(shipmentCostSet));
        });
    }

    /// <summary>
    /// Every parameter except the project path and the set id is optional, and null leaves that
    /// field as it is. The helpers share changedFields, and a non-empty list is what later triggers
    /// storing and marking the shop dirty.
    /// </summary>
    public ShopShipmentCostSetMutationResult UpdateShopShipmentCostSet(
        string projectPath,
        int shipmentCostSetId,
        int? legalEntityId = null,
        string? name = null,
        bool? isActive = null,
        int? orderPosition = null,
        int? vatFactorToUse = null,
        bool? isCatchAllCountries = null,
        string[]? countryCodes = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.Writable, (project, resolvedProjectPath) =>
        {
            var shop = EnsureReadableShop(project);
            var legalEntityController = new ShopLegalEntityController(shop);
            var shipmentCostSetController = new ShopShipmentCostSetController(shop);
            var shipmentCostSet = GetShopShipmentCostSet(shipmentCostSetController, shipmentCostSetId, nameof(shipmentCostSetId));
            List<string> changedFields = [];

            if (legalEntityId is not null)
            {
                var legalEntity = GetShopLegalEntity(legalEntityController, legalEntityId.Value, nameof(legalEntityId));
                SetIfChanged(changedFields, nameof(ShopShipmentCostSetModel.LegalEntityId), () => shipmentCostSet.LegalEntityId, value => shipmentCostSet.LegalEntityId = value, legalEntity.Id.GetValueOrDefault());
                // The loaded entity is attached even when the id is unchanged, so that validation
                // checks the VAT index against the entity that was actually requested.
                shipmentCostSet.LegalEntity = legalEntity;
            }

            SetOptionalStringIfChanged(changedFields, nameof(ShopShipmentCostSetModel.Name), () => shipmentCostSet.Name, value => shipmentCostSet.Name = value, name);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostSetModel.IsActive), () => shipmentCostSet.IsActive, value => shipmentCostSet.IsActive = value, isActive);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostSetModel.OrderPosition), () => shipmentCostSet.OrderPosition, value => shipmentCostSet.OrderPosition = value, orderPosition);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostSetModel.VatFactorToUse), () => shipmentCostSet.VatFactorToUse, value => shipmentCostSet.VatFactorToUse = value, vatFactorToUse);
            SetValueIfChanged(changedFields, nameof(ShopShipmentCostSetModel.IsCatchAllCountries), () => shipmentCostSet.IsCatchAllCountries, value => shipmentCostSet.IsCatchAllCountries = value, isCatchAllCountries);

            if (countryCodes is not null)
            {
                var normalizedCountryCodes = NormalizeCountryCodes(countryCodes).ToList();

                // Both sides are sorted before comparing, and the incoming list is already
                // uppercased. Stored ["DE", "AT"] against input ["at", "de"] therefore counts as
                // no change. This comparison is case-sensitive, so stored codes that differ only
                // in case from the normalized input do count as a change.
                if (!(shipmentCostSet.CountryCodes ?? []).OrderBy(code => code).SequenceEqual(normalizedCountryCodes.OrderBy(code => code)))
                {
                    shipmentCostSet.CountryCodes = normalizedCountryCodes;
                    changedFields.Add(nameof(ShopShipmentCostSetModel.CountryCodes));
                }
            }

            // Validation runs even when nothing changed, so a set that is already invalid in
            // storage makes a no-op update throw as well.
            ValidateShopShipmentCostSet(shipmentCostSetController, shipmentCostSet);

            List<string> warnings = [];

            // With no changed fields, the set is neither stored nor marked dirty, and the result
            // reports changed as false.
            if (changedFields.Count > 0)
            {
                shipmentCostSetController.StoreForAutomation(shipmentCostSet);
                MarkShopDirtyIfPossible(shop, "Shop-Versandkosten-Set wurde per AutomationServer geändert.", warnings);
            }

            return CreateShopShipmentCostSetMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_shipment_cost_set_update",
                "The requested shop shipment cost set was updated through the runtime shop shipment model.",
                "update_shop_shipment_cost_set",
                changed: changedFields.Count > 0,
                changedFields: changedFields,
                warnings: warnings,
                shipmentCostSet: ToShopShipmentCostSetInfo(shipmentCostSet));
        });
    }

    /// <summary>
    /// Requires two opt-ins: confirmPermanentDelete for any deletion, and deleteShipmentCosts when
    /// the set still holds rows. The confirmation is checked before the shop is even read.
    /// </summary>
    public ShopShipmentCostSetMutationResult DeleteShopShipmentCostSet(string projectPath, int shipmentCostSetId, bool confirmPermanentDelete = false, bool deleteShipmentCosts = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.Writable, (project, resolvedProjectPath) =>
        {
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um das Shop-Versandkosten-Set dauerhaft zu löschen.");
            }

            var shop = EnsureReadableShop(project);
            var shipmentCostSetController = new ShopShipmentCostSetController(shop);
            var shipmentCostSet = GetShopShipmentCostSet(shipmentCostSetController, shipmentCostSetId, nameof(shipmentCostSetId));
            // The set's info is captured before deletion, so the result can still describe what
            // was removed.
            var deletedShipmentCostSet = ToShopShipmentCostSetInfo(shipmentCostSet);
            // A null ShipmentCosts collection counts as zero rows, so such a set needs no
            // deleteShipmentCosts flag.
            var shipmentCostCount = shipmentCostSet.ShipmentCosts?.Count ?? 0;

            if (shipmentCostCount > 0 && !deleteShipmentCosts)
            {
                throw new InvalidOperationException($"Das Shop-Versandkosten-Set mit ID {shipmentCostSetId} hat {shipmentCostCount} Versandkostenzeile(n). Setzen Sie deleteShipmentCosts=true, wenn diese mit gelöscht werden sollen.");
            }

            List<string> warnings = [];

            // The warning is added before the delete, so it appears in the result together with
            // any warnings from MarkShopDirtyIfPossible.
            if (shipmentCostCount > 0)
            {
                warnings.Add("Beim Löschen des Shop-Versandkosten-Sets werden bestätigte Versandkostenzeilen dauerhaft mit gelöscht.");
            }

            shipmentCostSetController.DeleteForAutomation(shipmentCostSet);
            MarkShopDirtyIfPossible(shop, "Shop-Versandkosten-Set wurde per AutomationServer gelöscht.", warnings);

            return CreateShopShipmentCostSetMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_shipment_cost_set_delete",
                "The requested shop shipment cost set was permanently deleted through the runtime shop shipment model.",
                "delete_shop_shipment_cost_set",
                changed: true,
                changedFields: ["ShipmentCostSet"],
                warnings: warnings,
                deletedShipmentCostSet: deletedShipmentCostSet);
        });
    }
}
