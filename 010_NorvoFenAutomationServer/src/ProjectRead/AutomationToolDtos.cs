/*
 * Immutable records that System.Text.Json serializes under snake_case names, shaping the results
 * of automation tools that list or change attribute values on a shop article. The list and
 * mutation results carry the same project, shop, article and attribute set context, and each value
 * nests its per-language texts.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is set separately from Values; nothing in the record ties it to the list's length.
/// </summary>
public sealed record ShopArticleAttributeValuesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("attribute_set")] ShopArticleAttributeSetInfo AttributeSet,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("values")] IReadOnlyList<ShopArticleAttributeValueInfo> Values);

/// <summary>
/// Carries both Value and DeletedValue, and the record itself does not require either to be set.
/// </summary>
public sealed record ShopArticleAttributeValueMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("attribute_set")] ShopArticleAttributeSetInfo AttributeSet,
    [property: JsonPropertyName("value")] ShopArticleAttributeValueInfo Value,
    [property: JsonPropertyName("deleted_value")] ShopArticleAttributeValueInfo DeletedValue);

/// <summary>
/// The plain article and attribute ids sit beside the nested Attribute, so a reader can match
/// values without opening it.
/// </summary>
public sealed record ShopArticleAttributeValueInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("article_id")] int ArticleId,
    [property: JsonPropertyName("article_attribute_id")] int ArticleAttributeId,
    [property: JsonPropertyName("attribute")] ShopArticleAttributeInfo Attribute,
    [property: JsonPropertyName("languages")] IReadOnlyList<ShopArticleAttributeValueLanguageInfo> Languages);

/// <summary>
/// Pairs one language code with the value's text in that language.
/// </summary>
public sealed record ShopArticleAttributeValueLanguageInfo(
    [property: JsonPropertyName("language_code")] string LanguageCode,
    [property: JsonPropertyName("value")] string Value);
