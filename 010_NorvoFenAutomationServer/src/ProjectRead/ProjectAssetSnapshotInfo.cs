/*
 * Immutable record for one asset entry, with each property mapped to the snake_case JSON key given
 * in its attribute.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// SizeInBytes is a long, so sizes beyond the int limit of about 2 GB still round-trip; record
/// equality compares every property.
/// </summary>
public sealed record ProjectAssetSnapshotInfo(
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("object_id")] string ObjectId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("category_id")] int CategoryId,
    [property: JsonPropertyName("category_name")] string CategoryName,
    [property: JsonPropertyName("source_file_name")] string SourceFileName,
    [property: JsonPropertyName("visual_output_file_name")] string VisualOutputFileName,
    [property: JsonPropertyName("size_in_bytes")] long SizeInBytes,
    [property: JsonPropertyName("fingerprint")] string Fingerprint);
