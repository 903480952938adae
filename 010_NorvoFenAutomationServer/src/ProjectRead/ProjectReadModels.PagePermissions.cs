/*
 * Defines the immutable result records that describe a page's permissions for output as JSON, both
 * for reading the permissions and for changing one of them. Each property carries an explicit
 * snake_case JSON name, so renaming a C# property leaves the serialized field unchanged.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using ModelContextProtocol.Client;
using ModelContextProtocol.Server;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is passed in by whoever builds the record and is not computed from Permissions.
/// </summary>
public sealed record PagePermissionsResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo Page,
	[property: JsonPropertyName("available_permissions")] IReadOnlyList<UserPagePermissionFlagInfo> AvailablePermissions,
	[property: JsonPropertyName("count")] int Count,
	[property: JsonPropertyName("permissions")] IReadOnlyList<PagePermissionInfo> Permissions);

/// <summary>
/// One selectable permission entry, pairing a name with its integer value and a display label.
/// </summary>
public sealed record UserPagePermissionFlagInfo(
	[property: JsonPropertyName("name")] string Name,
	[property: JsonPropertyName("value")] int Value,
	[property: JsonPropertyName("display_name")] string DisplayName)
{
}

/// <summary>
/// Reports a single changed permission together with its mutation details, instead of the full
/// list.
/// </summary>
public sealed record PagePermissionMutationResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo Page,
	[property: JsonPropertyName("permission")] PagePermissionInfo Permission);
