/*
 * Three immutable records carry content-layout rows to and from JSON, each property bound to a
 * snake_case key by JsonPropertyName, so renaming a C# property leaves the wire name unchanged.
 * The ids form a chain: a paragraph points to its page and container, and a paragraph column adds
 * its paragraph, so flat lists can be regrouped by these keys.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// Top of the id chain; its counts are stored values, not computed from other records here.
/// </summary>
public sealed record ContentContainerInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("unique_store_id")] string UniqueStoreId,
    [property: JsonPropertyName("css_class")] string CssClass,
    [property: JsonPropertyName("inline_css")] string InlineCss,
    [property: JsonPropertyName("paragraph_count")] int ParagraphCount,
    [property: JsonPropertyName("article_count")] int ArticleCount);

/// <summary>
/// ContainerId matches a ContentContainerInfo.Id; ParagraphColumnCount is stored, not derived.
/// </summary>
public sealed record ContentParagraphInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("container_id")] int ContainerId,
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("unique_store_id")] string UniqueStoreId,
    [property: JsonPropertyName("css_class")] string CssClass,
    [property: JsonPropertyName("inline_css")] string InlineCss,
    [property: JsonPropertyName("paragraph_column_count")] int ParagraphColumnCount,
    [property: JsonPropertyName("article_count")] int ArticleCount);

/// <summary>
/// Records compare by value, so two columns with equal fields are equal even if loaded separately.
/// </summary>
public sealed record ContentParagraphColumnInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("container_id")] int ContainerId,
    [property: JsonPropertyName("paragraph_id")] int ParagraphId,
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("unique_store_id")] string UniqueStoreId,
    [property: JsonPropertyName("css_class")] string CssClass,
    [property: JsonPropertyName("inline_css")] string InlineCss,
    [property: JsonPropertyName("article_count")] int ArticleCount);
