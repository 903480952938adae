/*
 * Immutable result records for shop article tool responses, whose properties System.Text.Json
 * writes under the snake_case names given in each JsonPropertyName attribute.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// CategoryId is nullable, and Count is stored on its own; the record does not tie it to the length
/// of Articles.
/// </summary>
public sealed record ShopArticlesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("category_id")] int? CategoryId,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("articles")] IReadOnlyList<ShopArticleInfo> Articles);

/// <summary>
/// Article and DeletedArticle are both nullable, and the record does not check which of them, if
/// either, is set.
/// </summary>
public sealed record ShopArticleMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo? Article,
    [property: JsonPropertyName("deleted_article")] ShopArticleInfo? DeletedArticle);

/// <summary>
/// Pairs a nullable Category with an Articles list and a separately supplied Count.
/// </summary>
public sealed record ShopCategoryArticlesOrderMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("category")] ShopCategoryInfo? Category,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("articles")] IReadOnlyList<ShopArticleInfo> Articles);
