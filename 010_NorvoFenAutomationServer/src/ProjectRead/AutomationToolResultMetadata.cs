using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Serialisable representation of the metadata that accompanies every
/// Automation Server MCP tool response.
/// The fields tell the agent which tool produced the result, what limitations
/// apply, what follow-up tools might be useful, and a concise machine-readable
/// safety block.
/// </summary>
public sealed record AutomationToolResultMetadata(
    [property: JsonPropertyName("tool")]          string                  Tool,
    [property: JsonPropertyName("schema_version")] string                 SchemaVersion,
    [property: JsonPropertyName("usage_hint")]    string                  UsageHint,
    [property: JsonPropertyName("next_steps")]    IReadOnlyList<string>   NextSteps,
    [property: JsonPropertyName("related_tools")] IReadOnlyList<string>   RelatedTools,
    [property: JsonPropertyName("limitations")]   IReadOnlyList<string>   Limitations,
    [property: JsonPropertyName("safety")]        AutomationSafetyInfo    Safety);
