/*
 * Declares immutable records that serialize to JSON under snake_case property names, describing
 * shop validation issues and Active Directory import configurations for a project. The list result
 * and the mutation result both carry the same metadata, project and user-management summary
 * records, so clients can read those parts the same way in either response.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// TargetId is nullable, so an issue can be reported without a numeric target.
/// </summary>
public sealed record ShopValidationIssueInfo(
    [property: JsonPropertyName("code")] string Code,
    [property: JsonPropertyName("severity")] string Severity,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("target_kind")] string TargetKind,
    [property: JsonPropertyName("target_id")] int? TargetId,
    [property: JsonPropertyName("related_tool")] string RelatedTool,
    [property: JsonPropertyName("fix_tool")] string FixTool);

/// <summary>
/// Count is set independently of Configurations; nothing in this record keeps it equal to the list
/// length.
/// </summary>
public sealed record UserManagementActiveDirectoryImportConfigurationsResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] UserManagementSummaryInfo Summary,
    [property: JsonPropertyName("available_import_modes")] IReadOnlyList<ActiveDirectoryImportModeInfo> AvailableImportModes,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("configurations")] IReadOnlyList<ActiveDirectoryImportConfigurationInfo> Configurations);

/// <summary>
/// Configuration and DeletedConfiguration are both nullable, so a mutation result may fill either,
/// both or neither.
/// </summary>
public sealed record UserManagementActiveDirectoryImportConfigurationMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] UserManagementSummaryInfo Summary,
    [property: JsonPropertyName("configuration")] ActiveDirectoryImportConfigurationInfo? Configuration,
    [property: JsonPropertyName("deleted_configuration")] ActiveDirectoryImportConfigurationInfo? DeletedConfiguration);

/// <summary>
/// Value carries the mode's integer code beside its Name and human-readable DisplayName.
/// </summary>
public sealed record ActiveDirectoryImportModeInfo(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("value")] int Value,
    [property: JsonPropertyName("display_name")] string DisplayName);
