/*
 * Immutable records for the result of a preview smoke check on a generated HTML page, serialized
 * to JSON with the snake_case names set by each JsonPropertyName attribute. PreviewSmokeInfo is
 * the top-level result and nests a PreviewSmokeHeadingAnalysisInfo, so the two serialize as one
 * JSON object tree.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// SizeBytes, LastWriteTimeUtc and HtmlTitle are nullable, so consumers must handle null for them.
/// The missing-reference data is split across a total count, a returned count and a truncated flag,
/// so the list can be shorter than the total without losing the full figure.
/// </summary>
public sealed record PreviewSmokeInfo(
   [property: JsonPropertyName("success")] bool Success,
   [property: JsonPropertyName("output_flavor")] string OutputFlavor,
   [property: JsonPropertyName("allow_build")] bool AllowBuild,
   [property: JsonPropertyName("page_id")] int PageId,
   [property: JsonPropertyName("started_at_utc")] DateTime StartedAtUtc,
   [property: JsonPropertyName("finished_at_utc")] DateTime FinishedAtUtc,
   [property: JsonPropertyName("duration_ms")] long DurationMs,
   [property: JsonPropertyName("html_file_path")] string HtmlFilePath,
   [property: JsonPropertyName("file_url")] string FileUrl,
   [property: JsonPropertyName("exists")] bool Exists,
   [property: JsonPropertyName("size_bytes")] long? SizeBytes,
   [property: JsonPropertyName("last_write_time_utc")] DateTime? LastWriteTimeUtc,
   [property: JsonPropertyName("html_title")] string? HtmlTitle,
   [property: JsonPropertyName("heading_analysis")] PreviewSmokeHeadingAnalysisInfo HeadingAnalysis,
   [property: JsonPropertyName("local_reference_count")] int LocalReferenceCount,
   [property: JsonPropertyName("missing_local_reference_count")] int MissingLocalReferenceCount,
   [property: JsonPropertyName("missing_local_references_returned")] int MissingLocalReferencesReturned,
   [property: JsonPropertyName("missing_local_references_truncated")] bool MissingLocalReferencesTruncated,
   [property: JsonPropertyName("missing_local_references")] IReadOnlyList<PreviewSmokeMissingReferenceInfo> MissingLocalReferences,
   [property: JsonPropertyName("log_excerpt")] IReadOnlyList<BuildLogEntryInfo> LogExcerpt);

/// <summary>
/// Per-level counts cover h1 to h6 beside a separate total. ReturnedHeadingCount and
/// HeadingsTruncated accompany the Headings list in the same way the parent record pairs counts
/// with a truncated flag.
/// </summary>
public sealed record PreviewSmokeHeadingAnalysisInfo(
   [property: JsonPropertyName("total_heading_count")] int TotalHeadingCount,
   [property: JsonPropertyName("h1_count")] int H1Count,
   [property: JsonPropertyName("h2_count")] int H2Count,
   [property: JsonPropertyName("h3_count")] int H3Count,
   [property: JsonPropertyName("h4_count")] int H4Count,
   [property: JsonPropertyName("h5_count")] int H5Count,
   [property: JsonPropertyName("h6_count")] int H6Count,
   [property: JsonPropertyName("returned_heading_count")] int ReturnedHeadingCount,
   [property: JsonPropertyName("headings_truncated")] bool HeadingsTruncated,
   [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings,
   [property: JsonPropertyName("headings")] IReadOnlyList<PreviewSmokeHeadingInfo> Headings);
