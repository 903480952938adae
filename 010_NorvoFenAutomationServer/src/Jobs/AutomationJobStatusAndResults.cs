/*
 * Defines the job status strings and the JSON response shapes that the job service returns from
 * its start, status, list and cancel calls. The status constants hold the same literals that
 * AutomationJobState writes into its status.
 */
using System.Text.Json.Serialization;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Jobs;

public static class AutomationJobStatus
{
    public const string Queued = "queued";
    public const string Running = "running";
    public const string Succeeded = "succeeded";
    public const string Failed = "failed";
    public const string CancelRequested = "cancel_requested";
    public const string Canceled = "canceled";
    public const string TimedOut = "timed_out";

    /// <summary>
    /// The comparison is ordinal and case-sensitive, so only the four terminal statuses count as
    /// final. Queued, running and cancel_requested stay active, and a differently cased value such
    /// as Succeeded is not final.
    /// </summary>
    public static bool IsFinal(string status)
        => string.Equals(status, Succeeded, StringComparison.Ordinal)
        || string.Equals(status, Failed, StringComparison.Ordinal)
        || string.Equals(status, Canceled, StringComparison.Ordinal)
        || string.Equals(status, TimedOut, StringComparison.Ordinal);
}

/// <summary>
/// The start and status responses share one shape. The JsonPropertyName attributes fix the
/// snake_case keys that clients read, such as job_count and cancellation_requested below.
/// </summary>
public sealed record AutomationJobStartResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("job")] AutomationJobInfo Job,
    [property: JsonPropertyName("polling")] AutomationJobPollingInfo Polling);

public sealed record AutomationJobStatusResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("job")] AutomationJobInfo Job,
    [property: JsonPropertyName("polling")] AutomationJobPollingInfo Polling);

public sealed record AutomationJobsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("jobs")] IReadOnlyList<AutomationJobInfo> Jobs,
    [property: JsonPropertyName("job_count")] int JobCount,
    [property: JsonPropertyName("retention_hint")] string RetentionHint);

public sealed record AutomationJobCancelResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("job")] AutomationJobInfo Job,
    [property: JsonPropertyName("cancellation_requested")] bool CancellationRequested,
    [property: JsonPropertyName("message")] string Message);
