/*
 * Packs one project's user listing, with its metadata and summary, into an immutable record for
 * JSON output.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is passed in, not computed from Users, so callers must keep it equal to the list length.
/// </summary>
public sealed record UserManagementUsersResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] UserManagementSummaryInfo Summary,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("users")] IReadOnlyList<UserManagementUserInfo> Users
);
