/*
 * Immutable records carry user management data as JSON, with each property mapped to a fixed
 * snake_case key by JsonPropertyName, so System.Text.Json keeps those keys whatever the C# names
 * are. A settings mutation result nests a summary, and the summary nests a list of roles.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Returns the outcome of a user management settings change, with metadata, mutation and project
/// records alongside the resulting summary.
/// </summary>
public sealed record UserManagementSettingsMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] UserManagementSummaryInfo Summary);

/// <summary>
/// Category names and roles are typed as read-only lists, so readers of a summary get no add or
/// remove methods.
/// </summary>
public sealed record UserManagementSummaryInfo(
    [property: JsonPropertyName("user_management_disabled")] bool UserManagementDisabled,
    [property: JsonPropertyName("default_category_name")] string DefaultCategoryName,
    [property: JsonPropertyName("user_category_names")] IReadOnlyList<string> UserCategoryNames,
    [property: JsonPropertyName("group_category_names")] IReadOnlyList<string> GroupCategoryNames,
    [property: JsonPropertyName("roles")] IReadOnlyList<UserManagementRoleInfo> Roles);

/// <summary>
/// Each role has a name, an integer value and a separate display name.
/// </summary>
public sealed record UserManagementRoleInfo(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("value")] int Value,
    [property: JsonPropertyName("display_name")] string DisplayName);

/// <summary>
/// A user links to groups only through integer ids.
/// </summary>
public sealed record UserManagementUserInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("sam_name")] string SamName,
    [property: JsonPropertyName("domain_name")] string DomainName,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("name_intelli")] string NameIntelli,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("category_name")] string CategoryName,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("is_active_directory_user")] bool IsActiveDirectoryUser,
    [property: JsonPropertyName("is_administrator")] bool IsAdministrator,
    [property: JsonPropertyName("is_webmaster")] bool IsWebMaster,
    [property: JsonPropertyName("is_shop_master")] bool IsShopMaster,
    [property: JsonPropertyName("group_ids")] IReadOnlyList<int> GroupIds);
