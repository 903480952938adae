using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Normalized result for named project asset list.
/// </summary>
public sealed record AssetsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("image_count")] int ImageCount,
    [property: JsonPropertyName("file_count")] int FileCount,
    [property: JsonPropertyName("assets")] IReadOnlyList<AssetInfo> Assets);

/// <summary>
/// Normalized result for named asset usage.
/// </summary>
public sealed record AssetUsagesResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("asset")] AssetInfo Asset,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("truncated")] bool Truncated,
    [property: JsonPropertyName("usages")] IReadOnlyList<AssetUsageInfo> Usages);

/// <summary>
/// Normalized result for image asset XML export.
/// </summary>
public sealed record AssetExportResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("asset")] AssetInfo Asset,
    [property: JsonPropertyName("export")] AssetExportInfo Export);

/// <summary>
/// Effective image XML export details returned by the asset-export command.
/// </summary>
public sealed record AssetExportInfo(
    [property: JsonPropertyName("asset_type")] string AssetType,
    [property: JsonPropertyName("asset_id")] int AssetId,
    [property: JsonPropertyName("image_version")] string ImageVersion,
    [property: JsonPropertyName("source_file_path")] string SourceFilePath,
    [property: JsonPropertyName("destination_file_path")] string DestinationFilePath,
    [property: JsonPropertyName("file_name")] string FileName,
    [property: JsonPropertyName("size_in_bytes")] long SizeInBytes,
    [property: JsonPropertyName("overwritten")] bool Overwritten);
