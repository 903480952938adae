/*
 * Shapes the JSON result of creating a local data export, with the same four leading parts as the
 * other create results.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Only the type of the export entry differs from the full and remote export results.
/// </summary>
public sealed record ShopLocalDataExportCreateResult(
  [property: JsonPropertyName("metadata")]
  AutomationToolResultMetadata Metadata,
  [property: JsonPropertyName("mutation")]
  AutomationMutationInfo Mutation,
  [property: JsonPropertyName("project")]
  ProjectInfo Project,
  [property: JsonPropertyName("shop")]
  ShopStateInfo Shop,
  [property: JsonPropertyName("export")]
  ShopLocalDataExportInfo Export
);
