/*
 * Immutable record holding the counts, flags and two fingerprints of a snapshot comparison,
 * serialized with the snake_case JSON keys set by its attributes.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// ComparedUtc is a DateTime, which System.Text.Json writes as an ISO 8601 string; the using System
/// directive is there for this type.
/// </summary>
public sealed record ProjectSnapshotCompareSummaryInfo(
    [property: JsonPropertyName("changed")] bool Changed,
    [property: JsonPropertyName("baseline_fingerprint")] string BaselineFingerprint,
    [property: JsonPropertyName("current_fingerprint")] string CurrentFingerprint,
    [property: JsonPropertyName("added_count")] int AddedCount,
    [property: JsonPropertyName("removed_count")] int RemovedCount,
    [property: JsonPropertyName("changed_count")] int ChangedCount,
    [property: JsonPropertyName("returned_change_count")] int ReturnedChangeCount,
    [property: JsonPropertyName("truncated")] bool Truncated,
    [property: JsonPropertyName("max_changes")] int MaxChanges,
    [property: JsonPropertyName("compared_utc")] DateTime ComparedUtc);
