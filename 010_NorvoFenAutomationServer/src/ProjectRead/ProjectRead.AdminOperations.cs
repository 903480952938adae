/*
 * Immutable records carry the results of admin operations, such as user import counts, directory
 * import runs, cleanup preparation and database state, for JSON output. Every property pins its
 * snake_case JSON name with JsonPropertyName, so renaming a C# property leaves the wire format
 * unchanged.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Holds plain counters; nothing here checks that active or directory counts stay within the
/// totals.
/// </summary>
public sealed record UserManagementImportCountsInfo(
   [property: JsonPropertyName("total_user_count")] int TotalUserCount,
   [property: JsonPropertyName("active_user_count")] int ActiveUserCount,
   [property: JsonPropertyName("active_directory_user_count")] int ActiveDirectoryUserCount,
   [property: JsonPropertyName("total_group_count")] int TotalGroupCount,
   [property: JsonPropertyName("active_group_count")] int ActiveGroupCount,
   [property: JsonPropertyName("active_directory_group_count")] int ActiveDirectoryGroupCount,
   [property: JsonPropertyName("membership_count")] int MembershipCount);

/// <summary>
/// The _utc suffix appears only in the JSON names, and nothing here converts StartedUtc or
/// FinishedUtc to UTC.
/// </summary>
public sealed record ActiveDirectoryImportRunInfo(
   [property: JsonPropertyName("configuration_unique_id")] string ConfigurationUniqueId,
   [property: JsonPropertyName("configuration_name")] string ConfigurationName,
   [property: JsonPropertyName("started_utc")] DateTime StartedUtc,
   [property: JsonPropertyName("finished_utc")] DateTime FinishedUtc,
   [property: JsonPropertyName("requires_build")] bool RequiresBuild);

/// <summary>
/// Reports both attempted and failed keyword updates, so the successful updates are their
/// difference.
/// </summary>
public sealed record ProjectCleanupPrepareInfo(
   [property: JsonPropertyName("started_utc")] DateTime StartedUtc,
   [property: JsonPropertyName("finished_utc")] DateTime FinishedUtc,
   [property: JsonPropertyName("project_folder_count")] int ProjectFolderCount,
   [property: JsonPropertyName("page_count")] int PageCount,
   [property: JsonPropertyName("keyword_update_attempt_count")] int KeywordUpdateAttemptCount,
   [property: JsonPropertyName("keyword_update_error_count")] int KeywordUpdateErrorCount,
   [property: JsonPropertyName("operation_note")] string OperationNote);

/// <summary>
/// The size is nullable, so the JSON can carry null in place of a number, and nothing here ties it
/// to DatabaseFileExists.
/// </summary>
public sealed record ProjectDatabaseStateInfo(
   [property: JsonPropertyName("database_type")] string DatabaseType,
   [property: JsonPropertyName("database_file_path")] string DatabaseFilePath,
   [property: JsonPropertyName("database_file_exists")] bool DatabaseFileExists,
   [property: JsonPropertyName("database_file_size_bytes")] long? DatabaseFileSizeBytes,
   [property: JsonPropertyName("configuration_file_path")] string ConfigurationFilePath);
