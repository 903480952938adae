/*
 * Records that automation tools return as results, serialized with System.Text.Json under the
 * snake_case names given by JsonPropertyName rather than the C# property names. Each record begins
 * with the same metadata and mutation members, then adds details for its own operation. Some
 * detail types are reused across records, so clients can read them the same way everywhere. For
 * example, the before and after counts share one type and can be compared field by field.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial record UserManagementActiveDirectoryImportRunResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("configuration")] ActiveDirectoryImportConfigurationInfo Configuration,
    [property: JsonPropertyName("before_counts")] UserManagementImportCountsInfo BeforeCounts,
    [property: JsonPropertyName("after_counts")] UserManagementImportCountsInfo AfterCounts,
    [property: JsonPropertyName("import")] ActiveDirectoryImportRunInfo Import);

/// <summary>
/// Result of preparing a project cleanup. The same cleanup detail type is also the Cleanup member
/// of the branch content re-apply result, so both report cleanup in one JSON shape.
/// </summary>
public sealed record ProjectCleanupPrepareResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("cleanup")] ProjectCleanupPrepareInfo Cleanup);

/// <summary>
/// Result of database maintenance, reporting backup details next to the database details. The
/// backup type matches the one in the re-apply result.
/// </summary>
public sealed record ProjectDatabaseMaintenanceResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("backup")] ProjectBackupInfo Backup,
    [property: JsonPropertyName("database")] ProjectDatabaseMaintenanceInfo Database);

public sealed partial record BranchContentReApplyResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("backup")] ProjectBackupInfo Backup,
    [property: JsonPropertyName("package")] BranchContentPackageInfo Package,
    [property: JsonPropertyName("before_project")] ProjectInfo BeforeProject,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("import")] BranchContentImportInfo Import,
    [property: JsonPropertyName("cleanup")] ProjectCleanupPrepareInfo Cleanup);
