/*
 * Shapes the JSON result of creating a remote backend session, pairing the shared metadata,
 * mutation, project and shop parts with session details.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The last entry is serialized under "session" rather than "export".
/// </summary>
public sealed record ShopRemoteBackendSessionCreateResult(
  [property: JsonPropertyName("metadata")]
  AutomationToolResultMetadata Metadata,
  [property: JsonPropertyName("mutation")]
  AutomationMutationInfo Mutation,
  [property: JsonPropertyName("project")]
  ProjectInfo Project,
  [property: JsonPropertyName("shop")]
  ShopStateInfo Shop,
  [property: JsonPropertyName("session")]
  ShopRemoteBackendSessionInfo Session
);
