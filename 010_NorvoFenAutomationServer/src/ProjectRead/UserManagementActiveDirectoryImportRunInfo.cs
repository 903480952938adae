using System.Text.Json.Serialization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Searching;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// One run of the Active Directory import of zp_user_management_active_directory_import (all
/// configurations or one): its outcome, timing, the importer's log counts and excerpt, and the
/// error when it failed.
/// </summary>
public sealed record UserManagementActiveDirectoryImportRunInfo(
    [property: JsonPropertyName("success")] bool Success,
    [property: JsonPropertyName("configuration_unique_id")] string ConfigurationUniqueId,
    [property: JsonPropertyName("configuration_active")] bool ConfigurationActive,
    [property: JsonPropertyName("started_at_utc")] DateTime StartedAtUtc,
    [property: JsonPropertyName("finished_at_utc")] DateTime FinishedAtUtc,
    [property: JsonPropertyName("duration_ms")] long DurationMs,
    [property: JsonPropertyName("total_item_count")] int TotalItemCount,
    [property: JsonPropertyName("processed_item_count")] int ProcessedItemCount,
    [property: JsonPropertyName("warning_count")] int WarningCount,
    [property: JsonPropertyName("error_count")] int ErrorCount,
    [property: JsonPropertyName("log_excerpt")] IReadOnlyList<BuildLogEntryInfo> LogExcerpt,
    [property: JsonPropertyName("error_type")] string? ErrorType,
    [property: JsonPropertyName("error_message")] string? ErrorMessage,
    [property: JsonPropertyName("error_detail")] string? ErrorDetail);

/// <summary>The result of the import tool's run over the project's user management (the run without before/after counts).</summary>
public sealed partial record UserManagementActiveDirectoryImportRunResult
{
    public UserManagementActiveDirectoryImportRunResult(
        AutomationToolResultMetadata metadata,
        AutomationMutationInfo mutation,
        ProjectInfo project,
        UserManagementActiveDirectoryImportRunInfo run)
        : this(metadata, mutation, project, null!, null!, null!, null!)
    {
        Run = run;
    }

    [JsonPropertyName("run")]
    public UserManagementActiveDirectoryImportRunInfo? Run { get; init; }
}

public sealed partial class ProjectReadService
{
    /// <summary>The saved import configuration of that id (its GUID, case-insensitive); null when there is none.</summary>
    private static ActiveDirectoryConfigurationInfo? TryResolveUserManagementActiveDirectoryConfiguration(WebUserManagementUsers users, string? configurationUniqueId) =>
        Guid.TryParse(configurationUniqueId?.Trim(), out var id)
            ? users.ActiveDirectoryImportConfigurations.Where(configuration => configuration.UniqueID == id)
                .Select(configuration => new ActiveDirectoryConfigurationInfo(configuration)).FirstOrDefault()
            : null;

    /// <summary>A configuration can run when it names the LDAP server to import from.</summary>
    private static bool IsUserManagementActiveDirectoryConfigurationActive(ActiveDirectoryConfigurationInfo configuration) =>
        !string.IsNullOrWhiteSpace(configuration.Configuration.LdapServer);
}
