/*
 * Shapes the JSON result of creating a remote data export, following the same five-part layout as
 * the other shop create results.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The entry serialized as "export" holds remote export details.
/// </summary>
public sealed record ShopRemoteDataExportCreateResult(
  [property: JsonPropertyName("metadata")]
  AutomationToolResultMetadata Metadata,
  [property: JsonPropertyName("mutation")]
  AutomationMutationInfo Mutation,
  [property: JsonPropertyName("project")]
  ProjectInfo Project,
  [property: JsonPropertyName("shop")]
  ShopStateInfo Shop,
  [property: JsonPropertyName("export")]
  ShopRemoteDataExportInfo Export
);
