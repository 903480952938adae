/*
 * Bundles result metadata, the project and its mutation plan into one serializable record.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Each part nests as its own JSON object under "metadata", "project" and "plan".
/// </summary>
public sealed record AutomationMutationPlanResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("plan")] AutomationMutationPlanInfo Plan);
