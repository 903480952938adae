/*
 * Packs one project's group listing, with its metadata and summary, into an immutable record for
 * JSON output.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is passed in, not computed from Groups, so callers must keep it in step with the list.
/// </summary>
public sealed record UserManagementGroupsResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] UserManagementSummaryInfo Summary,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("groups")] IReadOnlyList<UserManagementGroupInfo> Groups
);
