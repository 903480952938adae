using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Compact JSON result returned by the read-only project search MCP tool family.
/// </summary>
public sealed record ProjectSearchResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("query")]
    string Query,
    [property: JsonPropertyName("normalized_query")]
    string NormalizedQuery,
    [property: JsonPropertyName("searched_scopes")]
    IReadOnlyList<string> SearchedScopes,
    [property: JsonPropertyName("max_results")]
    int MaxResults,
    [property: JsonPropertyName("total_match_count")]
    int TotalMatchCount,
    [property: JsonPropertyName("count")]
    int Count,
    [property: JsonPropertyName("truncated")]
    bool Truncated,
    [property: JsonPropertyName("warnings")]
    IReadOnlyList<string> Warnings,
    [property: JsonPropertyName("results")]
    IReadOnlyList<ProjectSearchHitInfo> Results);

/// <summary>
/// One compact read-only search hit. This intentionally omits script CDATA
/// and large project payloads.
/// </summary>
public sealed record ProjectSearchHitInfo(
    [property: JsonPropertyName("scope")]
    string Scope,
    [property: JsonPropertyName("entity_type")]
    string EntityType,
    [property: JsonPropertyName("id")]
    int? Id,
    [property: JsonPropertyName("key")]
    string? Key,
    [property: JsonPropertyName("title")]
    string? Title,
    [property: JsonPropertyName("object_id")]
    string? ObjectId,
    [property: JsonPropertyName("page_id")]
    int? PageId,
    [property: JsonPropertyName("page_name")]
    string? PageName,
    [property: JsonPropertyName("article_id")]
    int? ArticleId,
    [property: JsonPropertyName("article_name")]
    string? ArticleName,
    [property: JsonPropertyName("asset_type")]
    string? AssetType,
    [property: JsonPropertyName("asset_id")]
    int? AssetId,
    [property: JsonPropertyName("shop_entity_id")]
    int? ShopEntityId,
    [property: JsonPropertyName("shop_entity_name")]
    string? ShopEntityName,
    [property: JsonPropertyName("related_tool")]
    string RelatedTool,
    [property: JsonPropertyName("matches")]
    IReadOnlyList<ProjectSearchMatchInfo> Matches);

/// <summary>
/// A compact explanation of where a search hit matched.
/// </summary>
public sealed record ProjectSearchMatchInfo(
    [property: JsonPropertyName("field")]
    string Field,
    [property: JsonPropertyName("snippet")]
    string Snippet);
