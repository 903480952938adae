/*
 * Immutable records that System.Text.Json writes out as snake_case JSON for user-management
 * results, with names fixed by JsonPropertyName. The two mutation results share metadata,
 * mutation, optional project and summary fields, and differ only in carrying a user or a group.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The role appears three ways: Role, numeric RoleValue and RoleDisplayName. HasUsers is a separate
/// value from UserIds, and the record does not derive one from the other.
/// </summary>
public sealed record UserManagementGroupInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("category_name")] string CategoryName,
    [property: JsonPropertyName("role")] string Role,
    [property: JsonPropertyName("role_value")] int RoleValue,
    [property: JsonPropertyName("role_display_name")] string RoleDisplayName,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("is_active_directory_group")] bool IsActiveDirectoryGroup,
    [property: JsonPropertyName("has_users")] bool HasUsers,
    [property: JsonPropertyName("has_permissions")] bool HasPermissions,
    [property: JsonPropertyName("user_ids")] IReadOnlyList<int> UserIds);

/// <summary>
/// Project is nullable, so a result can be built with no project attached.
/// </summary>
public sealed record UserManagementUserMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo? Project,
    [property: JsonPropertyName("summary")] UserManagementSummaryInfo Summary,
    [property: JsonPropertyName("user")] UserManagementUserInfo User);

/// <summary>
/// Same shape as the user mutation result, but the final property is named "group" and carries
/// group details.
/// </summary>
public sealed record UserManagementGroupMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo? Project,
    [property: JsonPropertyName("summary")] UserManagementSummaryInfo Summary,
    [property: JsonPropertyName("group")] UserManagementGroupInfo Group);
