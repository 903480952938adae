/*
 * Immutable data record whose positional parameters become init-only properties, each read from
 * and written to JSON by System.Text.Json under the snake_case key named in its JsonPropertyName
 * attribute.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// As a sealed record, its equality and hash code cover every property, Fingerprint included, so
/// one differing field makes two instances unequal.
/// </summary>
public sealed record ProjectArticleSnapshotInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("container_id")] int ContainerId,
    [property: JsonPropertyName("paragraph_id")] int ParagraphId,
    [property: JsonPropertyName("paragraph_column_id")] int ParagraphColumnId,
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("object_id")] string ObjectId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("style_name")] string StyleName,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("always_build")] bool AlwaysBuild,
    [property: JsonPropertyName("fingerprint")] string Fingerprint);
