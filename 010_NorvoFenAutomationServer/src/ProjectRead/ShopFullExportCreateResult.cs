/*
 * Shapes the JSON result of creating a full shop export: metadata, mutation details, project, shop
 * state and the export itself.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The JSON keys come from the attributes, so renaming a property keeps the serialized shape.
/// </summary>
public sealed record ShopFullExportCreateResult(
  [property: JsonPropertyName("metadata")]
  AutomationToolResultMetadata Metadata,
  [property: JsonPropertyName("mutation")]
  AutomationMutationInfo Mutation,
  [property: JsonPropertyName("project")]
  ProjectInfo Project,
  [property: JsonPropertyName("shop")]
  ShopStateInfo Shop,
  [property: JsonPropertyName("export")]
  ShopFullExportInfo Export
);
