/*
 * Shapes the JSON result that lists the article styles of one named area on a project page.
 */
#nullable enable annotations

using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is its own constructor argument, and nothing in this record ties it to the number of
/// entries in Styles.
/// </summary>
public sealed record ArticleStylesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("styles")] IReadOnlyList<ArticleStyleInfo> Styles);
