/*
 * Defines immutable records for tool results about shop texts and shipment cost sets. Each
 * property carries a JsonPropertyName attribute, so System.Text.Json writes and reads it under
 * that snake_case key, not the C# name.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is set by whoever builds the record, separately from Texts. Nothing here keeps it equal to
/// the list's length.
/// </summary>
public sealed record ShopTextsListResult(
		[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
		[property: JsonPropertyName("project")] ProjectInfo Project,
		[property: JsonPropertyName("shop")] ShopStateInfo Shop,
		[property: JsonPropertyName("language_code")] string LanguageCode,
		[property: JsonPropertyName("count")] int Count,
		[property: JsonPropertyName("texts")] IReadOnlyList<ShopTextInfo> Texts);

/// <summary>
/// Pairs the mutation details with the project and shop state and the single text affected, so one
/// response describes the change.
/// </summary>
public sealed record ShopTextMutationResult(
		[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
		[property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
		[property: JsonPropertyName("project")] ProjectInfo Project,
		[property: JsonPropertyName("shop")] ShopStateInfo Shop,
		[property: JsonPropertyName("text")] ShopTextInfo Text);

/// <summary>
/// ShipmentCostCount and ShipmentCosts are set independently, and the record does not check that
/// they agree.
/// </summary>
public sealed record ShopShipmentCostSetInfo(
		[property: JsonPropertyName("id")] int Id,
		[property: JsonPropertyName("legal_entity_id")] int LegalEntityId,
		[property: JsonPropertyName("legal_entity_name")] string LegalEntityName,
		[property: JsonPropertyName("name")] string Name,
		[property: JsonPropertyName("is_active")] bool IsActive,
		[property: JsonPropertyName("order_position")] int OrderPosition,
		[property: JsonPropertyName("vat_factor_to_use")] int VatFactorToUse,
		[property: JsonPropertyName("is_catch_all_countries")] bool IsCatchAllCountries,
		[property: JsonPropertyName("country_codes")] IReadOnlyList<string> CountryCodes,
		[property: JsonPropertyName("shipment_cost_count")] int ShipmentCostCount,
		[property: JsonPropertyName("shipment_costs")] IReadOnlyList<ShopShipmentCostInfo> ShipmentCosts);
