using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Structured result for ListShopLegalEntities.
/// </summary>
public sealed record ShopLegalEntitiesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("legal_entities")] IReadOnlyList<ShopLegalEntityInfo> LegalEntities);
