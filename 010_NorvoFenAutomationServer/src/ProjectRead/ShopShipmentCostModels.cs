/*
 * Declares immutable records that map shop shipment-cost data to JSON, with each key name fixed by
 * a JsonPropertyName attribute. A cost entry carries order-price and weight bounds plus an amount
 * and an amount mode. The list and mutation results wrap shipment cost sets together with
 * metadata, project and shop state.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Each constructor parameter becomes a property, and the property: target puts the JSON name on
/// that property rather than on the parameter, so System.Text.Json reads and writes these keys.
/// Kind and AmountMode are plain strings, not enums.
/// </summary>
public sealed record ShopShipmentCostInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("shipment_cost_set_id")] int ShipmentCostSetId,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("start_order_price")] decimal StartOrderPrice,
    [property: JsonPropertyName("end_order_price")] decimal EndOrderPrice,
    [property: JsonPropertyName("start_weight")] decimal StartWeight,
    [property: JsonPropertyName("end_weight")] decimal EndWeight,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("is_free_shipping")] bool IsFreeShipping,
    [property: JsonPropertyName("amount")] decimal Amount,
    [property: JsonPropertyName("amount_mode")] string AmountMode);

/// <summary>
/// Count is passed in separately; the record does not derive it from the length of
/// ShipmentCostSets.
/// </summary>
public sealed record ShopShipmentCostSetsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("shipment_cost_sets")] IReadOnlyList<ShopShipmentCostSetInfo> ShipmentCostSets);

/// <summary>
/// Both set fields are nullable, so a result may hold a current set, a deleted set, or neither.
/// With default serializer options, a null one is written as JSON null.
/// </summary>
public sealed record ShopShipmentCostSetMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("shipment_cost_set")] ShopShipmentCostSetInfo? ShipmentCostSet,
    [property: JsonPropertyName("deleted_shipment_cost_set")] ShopShipmentCostSetInfo? DeletedShipmentCostSet);
