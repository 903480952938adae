/*
 * Immutable records describe the outcomes of publish connection tests, remote folder browsing and
 * publish dry runs, and serialize to JSON with snake_case names. Each `[property:
 * JsonPropertyName]` attribute applies to the generated property, so System.Text.Json writes and
 * reads those names. `PublishFolderInfo` nests itself to form a folder tree.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// `DurationMs` is passed in separately, and the record does not derive it from the two timestamps.
/// `ErrorDetail` defaults to null, so callers may omit it, unlike the other error fields.
/// </summary>
public sealed record PublishConnectionTestInfo(
        [property: JsonPropertyName("success")]
        bool Success,
        [property: JsonPropertyName("quick_test_only")]
        bool QuickTestOnly,
        [property: JsonPropertyName("remote_test_file_was_sent")]
        bool RemoteTestFileWasSent,
        [property: JsonPropertyName("www_address")]
        string? WwwAddress,
        [property: JsonPropertyName("started_at_utc")]
        DateTime StartedAtUtc,
        [property: JsonPropertyName("finished_at_utc")]
        DateTime FinishedAtUtc,
        [property: JsonPropertyName("duration_ms")]
        long DurationMs,
        [property: JsonPropertyName("error_type")]
        string? ErrorType,
        [property: JsonPropertyName("error_message")]
        string? ErrorMessage,
        [property: JsonPropertyName("error_detail")]
        string? ErrorDetail = null
    );

/// <summary>
/// `ItemCount` is independent of `Items`, so the caller must keep it equal to `Items.Count`.
/// `ErrorDetail` has no default here and must always be supplied.
/// </summary>
public sealed record PublishFolderBrowseInfo(
        [property: JsonPropertyName("success")]
        bool Success,
        [property: JsonPropertyName("supported")]
        bool Supported,
        [property: JsonPropertyName("start_folder")]
        string? StartFolder,
        [property: JsonPropertyName("allow_root")]
        bool AllowRoot,
        [property: JsonPropertyName("item_count")]
        int ItemCount,
        [property: JsonPropertyName("items")]
        IReadOnlyList<PublishFolderInfo> Items,
        [property: JsonPropertyName("error_type")]
        string? ErrorType,
        [property: JsonPropertyName("error_message")]
        string? ErrorMessage,
        [property: JsonPropertyName("error_detail")]
        string? ErrorDetail
    );

/// <summary>
/// `HasChildFolders` is a separate flag that the record does not check against `ChildItems`.
/// </summary>
public sealed record PublishFolderInfo(
        [property: JsonPropertyName("folder_name")]
        string? FolderName,
        [property: JsonPropertyName("folder_path")]
        string? FolderPath,
        [property: JsonPropertyName("has_child_folders")]
        bool HasChildFolders,
        [property: JsonPropertyName("child_items")]
        IReadOnlyList<PublishFolderInfo> ChildItems
    );

/// <summary>
/// Bundles the tool metadata, project, configuration flag, server, planned steps and file-copy
/// destination differences into one dry-run response.
/// </summary>
public sealed record PublishDryRunResult(
        [property: JsonPropertyName("metadata")]
        AutomationToolResultMetadata Metadata,
        [property: JsonPropertyName("project")]
        ProjectInfo Project,
        [property: JsonPropertyName("configured")]
        bool Configured,
        [property: JsonPropertyName("server")]
        PublishServerInfo Server,
        [property: JsonPropertyName("plan")]
        PublishDryRunPlanInfo Plan,
        [property: JsonPropertyName("filecopy_destination_diff")]
        PublishFileCopyDestinationDiffInfo FileCopyDestinationDiff
    );
