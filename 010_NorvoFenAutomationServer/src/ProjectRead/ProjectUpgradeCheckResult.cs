/*
 * Immutable upgrade-check result serialized under snake_case keys, carrying shared result
 * metadata, the checked project path, upgrade details and warnings.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ProjectUpgradeCheckResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project_path")] string ProjectPath,
    [property: JsonPropertyName("upgrade")] ProjectUpgradeCheckInfo Upgrade,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);
