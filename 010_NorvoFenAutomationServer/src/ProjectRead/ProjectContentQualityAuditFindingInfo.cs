using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Serialisable representation of one Project Content Quality Audit finding.
/// The MCP adapter emits stable audit/recommendation fields only. It never
/// exposes backend scores, internal weights, reasoning, or scoring formula as
/// automation action instructions.
/// </summary>
public sealed record ProjectContentQualityAuditFindingInfo(
    [property: JsonPropertyName("severity")]           string Severity,
    [property: JsonPropertyName("code")]               string Code,
    [property: JsonPropertyName("message")]            string Message,
    [property: JsonPropertyName("page_id")]            int? PageId,
    [property: JsonPropertyName("page_title_or_name")] string? PageTitleOrName,
    [property: JsonPropertyName("article_id")]         int? ArticleId,
    [property: JsonPropertyName("article_name")]       string? ArticleName,
    [property: JsonPropertyName("area_name")]          string? AreaName,
    [property: JsonPropertyName("style_name")]         string? StyleName,
    [property: JsonPropertyName("editor_type")]        string? EditorType,
    [property: JsonPropertyName("field_name")]         string? FieldName,
    [property: JsonPropertyName("occurrence_count")]   int? OccurrenceCount,
    [property: JsonPropertyName("recommended_tools")]  IReadOnlyList<string> RecommendedTools);
