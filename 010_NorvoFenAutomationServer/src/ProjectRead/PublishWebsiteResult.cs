/*
 * Declares immutable records whose properties System.Text.Json writes under the snake_case names
 * given by JsonPropertyName, so renaming a C# property leaves the JSON contract unchanged.
 * PublishWebsiteResult is the top-level reply: it nests the publish outcome in PublishWebsiteInfo
 * beside metadata, mutation, project, server and background-job details, plus a Configured flag.
 * Changing any JsonPropertyName string changes the wire format that clients read.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Result-Verträge für das Testen und Starten eines Website-Publish
/// über den Windows Automation Server.
/// </summary>

// ---------------------------------------------------------------------
// Allgemeine Ergebnisform.
// ---------------------------------------------------------------------
public sealed record PublishWebsiteResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("configured")]
    bool Configured,

    [property: JsonPropertyName("server")]
    PublishServerInfo Server,

    [property: JsonPropertyName("publish")]
    PublishWebsiteInfo Publish,

    [property: JsonPropertyName("background_job_alternative")]
    AutomationBackgroundJobAlternativeInfo BackgroundJobAlternative
);

/// <summary>
/// Holds the outcome of one publish run. The record does not tie DurationMs to the two timestamps,
/// or Success to ErrorCount, so whoever builds it must keep them consistent. DateTime also does not
/// force UTC, despite the property names. The last-progress text and the three error fields are
/// nullable.
/// </summary>
public sealed record PublishWebsiteInfo(
    [property: JsonPropertyName("success")]
    bool Success,
    [property: JsonPropertyName("mode")]
    string Mode,
    [property: JsonPropertyName("output_flavor")]
    string OutputFlavor,
    [property: JsonPropertyName("started_at_utc")]
    DateTime StartedAtUtc,
    [property: JsonPropertyName("finished_at_utc")]
    DateTime FinishedAtUtc,
    [property: JsonPropertyName("duration_ms")]
    long DurationMs,
    [property: JsonPropertyName("protocol")]
    string Protocol,
    [property: JsonPropertyName("server_folder")]
    string ServerFolder,
    [property: JsonPropertyName("page_job_count")]
    int PageJobCount,
    [property: JsonPropertyName("non_page_job_count")]
    int NonPageJobCount,
    [property: JsonPropertyName("processed_item_count")]
    int ProcessedItemCount,
    [property: JsonPropertyName("warning_count")]
    int WarningCount,
    [property: JsonPropertyName("error_count")]
    int ErrorCount,
    [property: JsonPropertyName("last_progress_text")]
    string? LastProgressText,
    [property: JsonPropertyName("log_excerpt")]
    IReadOnlyList<BuildLogEntryInfo> LogExcerpt,
    [property: JsonPropertyName("error_type")]
    string? ErrorType,
    [property: JsonPropertyName("error_message")]
    string? ErrorMessage,
    [property: JsonPropertyName("error_detail")]
    string? ErrorDetail
);
