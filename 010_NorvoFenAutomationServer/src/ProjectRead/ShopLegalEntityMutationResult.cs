using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Structured result for shop legal entity create/update/delete (+ mutation envelope).
/// </summary>
public sealed record ShopLegalEntityMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("legal_entity")] ShopLegalEntityInfo? LegalEntity,
    [property: JsonPropertyName("deleted_legal_entity")] ShopLegalEntityInfo? DeletedLegalEntity);
