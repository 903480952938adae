/*
 * Immutable result records for project reads, serialized with System.Text.Json under fixed
 * snake_case names from JsonPropertyName attributes, so renaming a C# property leaves the JSON
 * contract unchanged.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Requested and Exists are always present, while completion, age and last-scan details are
/// nullable, letting them stay unset where no value applies.
/// </summary>
public sealed record ProjectHealthPersistedLinkCheckInfo(
    [property: JsonPropertyName("requested")]
    bool Requested,
    [property: JsonPropertyName("exists")]
    bool Exists,
    [property: JsonPropertyName("is_completed")]
    bool? IsCompleted,
    [property: JsonPropertyName("is_too_old")]
    bool? IsTooOld,
    [property: JsonPropertyName("last_scan_utc")]
    DateTime? LastScanUtc,
    [property: JsonPropertyName("last_scan_generator")]
    string? LastScanGenerator,
    [property: JsonPropertyName("issue_count")]
    int IssueCount,
    [property: JsonPropertyName("returned_issue_count")]
    int ReturnedIssueCount);

/// <summary>
/// Carries one project snapshot together with the shared tool metadata and project info.
/// </summary>
public sealed record ProjectSnapshotResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("snapshot")]
    ProjectSnapshotInfo Snapshot);

/// <summary>
/// Pairs baseline and current snapshot references with a summary, a read-only list of changes and
/// free-text warnings.
/// </summary>
public sealed record ProjectSnapshotCompareResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("summary")]
    ProjectSnapshotCompareSummaryInfo Summary,
    [property: JsonPropertyName("baseline")]
    ProjectSnapshotReferenceInfo Baseline,
    [property: JsonPropertyName("current")]
    ProjectSnapshotReferenceInfo Current,
    [property: JsonPropertyName("changes")]
    IReadOnlyList<ProjectSnapshotChangeInfo> Changes,
    [property: JsonPropertyName("warnings")]
    IReadOnlyList<string> Warnings);
