using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Compact bulk attribute upsert result.
/// </summary>
/// <param name="Metadata">Tool result metadata.</param>
/// <param name="Project">Resolved project identity.</param>
/// <param name="Mutation">Mutation status information.</param>
/// <param name="Summary">Aggregated upsert summary.</param>
/// <param name="Changes">Per-row upsert changes.</param>
/// <param name="Warnings">Optional advisory warnings.</param>
public sealed record BulkAttributesUpsertResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("summary")] BulkAttributesSummaryInfo Summary,
    [property: JsonPropertyName("changes")] IReadOnlyList<BulkAttributeChangeInfo> Changes,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);

/// <summary>
/// Bulk upsert summary counters.
/// </summary>
/// <param name="InputFormat">Input format identifier.</param>
/// <param name="InputCount">Total number of input rows or entries.</param>
/// <param name="ValidCount">Number of valid entries.</param>
/// <param name="ErrorCount">Number of entries with problems.</param>
/// <param name="CreateCount">Number of entries that will be created.</param>
/// <param name="UpdateCount">Number of entries that will be updated.</param>
/// <param name="NoChangeCount">Number of entries with no change needed.</param>
/// <param name="AppliedCount">Number of entries actually applied.</param>
/// <param name="DuplicateCount">Number of duplicate entries detected.</param>
/// <param name="ChangesReturned">Number of change records returned in this result.</param>
/// <param name="ChangesTruncated">True if change records were truncated.</param>
/// <param name="MaxChanges">Maximum number of change records allowed.</param>
public sealed record BulkAttributesSummaryInfo(
    [property: JsonPropertyName("input_format")] string InputFormat,
    [property: JsonPropertyName("input_count")] int InputCount,
    [property: JsonPropertyName("valid_count")] int ValidCount,
    [property: JsonPropertyName("error_count")] int ErrorCount,
    [property: JsonPropertyName("create_count")] int CreateCount,
    [property: JsonPropertyName("update_count")] int UpdateCount,
    [property: JsonPropertyName("no_change_count")] int NoChangeCount,
    [property: JsonPropertyName("applied_count")] int AppliedCount,
    [property: JsonPropertyName("duplicate_count")] int DuplicateCount,
    [property: JsonPropertyName("changes_returned")] int ChangesReturned,
    [property: JsonPropertyName("changes_truncated")] bool ChangesTruncated,
    [property: JsonPropertyName("max_changes")] int MaxChanges);
