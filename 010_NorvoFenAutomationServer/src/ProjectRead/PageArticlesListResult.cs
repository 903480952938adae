/*
 * Serializable result for listing a page's articles, with JsonPropertyName binding each property
 * to a lowercase JSON key.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// Count is set independently, and nothing in this record ties it to the length of Articles.
/// </summary>
public sealed record PageArticlesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("articles")] IReadOnlyList<ArticleInfo> Articles);
