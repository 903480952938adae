using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The dry run's comparison of a FileCopy publish target with the planned jobs (zp_publish_dry_run):
/// how many planned copies are missing, different or the same at the destination, and how many
/// deletes find their target. Items is capped at MaxItems, the counters are not.
/// </summary>
public sealed record PublishFileCopyDestinationDiffInfo
{
    public PublishFileCopyDestinationDiffInfo(
        bool computed,
        bool isSupported,
        string? unsupportedReason,
        string? destinationRoot,
        bool? destinationRootExists,
        int plannedCopyFileCount,
        int copyMissingCount,
        int copyDifferentCount,
        int copySameCount,
        int copySourceMissingCount,
        int deleteTargetExistsCount,
        int deleteTargetMissingCount,
        int otherOperationCount,
        int scannedFileCount,
        bool scanTruncated,
        bool itemsTruncated,
        int maxItems,
        int maxFilesToScan,
        IReadOnlyList<PublishFileCopyDestinationDiffItemInfo> items,
        IReadOnlyList<string> warnings)
    {
        Computed = computed;
        IsSupported = isSupported;
        UnsupportedReason = unsupportedReason;
        DestinationRoot = destinationRoot;
        DestinationRootExists = destinationRootExists;
        PlannedCopyFileCount = plannedCopyFileCount;
        CopyMissingCount = copyMissingCount;
        CopyDifferentCount = copyDifferentCount;
        CopySameCount = copySameCount;
        CopySourceMissingCount = copySourceMissingCount;
        DeleteTargetExistsCount = deleteTargetExistsCount;
        DeleteTargetMissingCount = deleteTargetMissingCount;
        OtherOperationCount = otherOperationCount;
        ScannedFileCount = scannedFileCount;
        ScanTruncated = scanTruncated;
        ItemsTruncated = itemsTruncated;
        MaxItems = maxItems;
        MaxFilesToScan = maxFilesToScan;
        Items = items;
        Warnings = warnings;
    }

    [JsonPropertyName("computed")] public bool Computed { get; init; }
    [JsonPropertyName("is_supported")] public bool IsSupported { get; init; }
    [JsonPropertyName("unsupported_reason")] public string? UnsupportedReason { get; init; }
    [JsonPropertyName("destination_root")] public string? DestinationRoot { get; init; }
    [JsonPropertyName("destination_root_exists")] public bool? DestinationRootExists { get; init; }
    [JsonPropertyName("planned_copy_file_count")] public int PlannedCopyFileCount { get; init; }
    [JsonPropertyName("copy_missing_count")] public int CopyMissingCount { get; init; }
    [JsonPropertyName("copy_different_count")] public int CopyDifferentCount { get; init; }
    [JsonPropertyName("copy_same_count")] public int CopySameCount { get; init; }
    [JsonPropertyName("copy_source_missing_count")] public int CopySourceMissingCount { get; init; }
    [JsonPropertyName("delete_target_exists_count")] public int DeleteTargetExistsCount { get; init; }
    [JsonPropertyName("delete_target_missing_count")] public int DeleteTargetMissingCount { get; init; }
    [JsonPropertyName("other_operation_count")] public int OtherOperationCount { get; init; }
    [JsonPropertyName("scanned_file_count")] public int ScannedFileCount { get; init; }
    [JsonPropertyName("scan_truncated")] public bool ScanTruncated { get; init; }
    [JsonPropertyName("items_truncated")] public bool ItemsTruncated { get; init; }
    [JsonPropertyName("max_items")] public int MaxItems { get; init; }
    [JsonPropertyName("max_files_to_scan")] public int MaxFilesToScan { get; init; }
    [JsonPropertyName("items")] public IReadOnlyList<PublishFileCopyDestinationDiffItemInfo> Items { get; init; }
    [JsonPropertyName("warnings")] public IReadOnlyList<string> Warnings { get; init; }
}

/// <summary>
/// One compared file (or delete target) of <see cref="PublishFileCopyDestinationDiffInfo"/>; Status is
/// e.g. copy_missing, copy_different, copy_same, copy_source_missing, delete_target_exists.
/// </summary>
public sealed record PublishFileCopyDestinationDiffItemInfo(
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("operation_type")] string OperationType,
    [property: JsonPropertyName("relative_path")] string? RelativePath,
    [property: JsonPropertyName("source_path")] string? SourcePath,
    [property: JsonPropertyName("destination_path")] string? DestinationPath,
    [property: JsonPropertyName("source_length")] long? SourceLength,
    [property: JsonPropertyName("destination_length")] long? DestinationLength,
    [property: JsonPropertyName("source_last_write_time_utc")] DateTime? SourceLastWriteTimeUtc,
    [property: JsonPropertyName("destination_last_write_time_utc")] DateTime? DestinationLastWriteTimeUtc,
    [property: JsonPropertyName("message")] string? Message);
