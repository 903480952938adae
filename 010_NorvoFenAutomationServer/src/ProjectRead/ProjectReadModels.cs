/*
 * Immutable records that carry automation results as JSON, each property written under an explicit
 * snake_case name, so renaming a C# parameter keeps the wire format while editing an attribute
 * string changes it. Build results nest log entries, and the bulk validation result combines other
 * record types.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target puts JsonPropertyName on the generated property; without it the attribute
/// would apply only to the constructor parameter. Nullable PageId and file counts serialize as JSON
/// null when unset.
/// </summary>
public sealed record BuildWebsiteInfo(
    [property: JsonPropertyName("success")] bool Success,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("output_flavor")] string OutputFlavor,
    [property: JsonPropertyName("page_id")] int? PageId,
    [property: JsonPropertyName("started_at_utc")] DateTime StartedAtUtc,
    [property: JsonPropertyName("finished_at_utc")] DateTime FinishedAtUtc,
    [property: JsonPropertyName("duration_ms")] long DurationMs,
    [property: JsonPropertyName("output_folder")] string OutputFolder,
    [property: JsonPropertyName("preview_folder")] string PreviewFolder,
    [property: JsonPropertyName("configured_page_count")] int ConfiguredPageCount,
    [property: JsonPropertyName("processed_page_count")] int ProcessedPageCount,
    [property: JsonPropertyName("copy_job_count")] int CopyJobCount,
    [property: JsonPropertyName("warning_count")] int WarningCount,
    [property: JsonPropertyName("error_count")] int ErrorCount,
    [property: JsonPropertyName("output_file_count")] int? OutputFileCount,
    [property: JsonPropertyName("preview_file_count")] int? PreviewFileCount,
    [property: JsonPropertyName("last_progress_text")] string LastProgressText,
    [property: JsonPropertyName("log_excerpt")] IReadOnlyList<BuildLogEntryInfo> LogExcerpt);

/// <summary>
/// Level is a plain string, so this type enforces no fixed set of levels.
/// </summary>
public sealed record BuildLogEntryInfo(
    [property: JsonPropertyName("level")] string Level,
    [property: JsonPropertyName("message")] string Message);

/// <summary>
/// Changes and Warnings serialize whatever list the caller supplies.
/// </summary>
public sealed record BulkAttributesValidationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] BulkAttributesSummaryInfo Summary,
    [property: JsonPropertyName("changes")] IReadOnlyList<BulkAttributeChangeInfo> Changes,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);
