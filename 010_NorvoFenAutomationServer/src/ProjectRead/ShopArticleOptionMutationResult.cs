/*
 * Defines the JSON shape returned after an article option or option value is changed in a shop
 * project, written through System.Text.Json with each snake_case key set per property. The result
 * record nests option records, which hold lists of value records, and both levels carry
 * per-language text lists.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The four nullable members let one shape report a current or a removed option or value, and any
/// of them may be null.
/// </summary>
public sealed record ShopArticleOptionMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("option")] ShopArticleOptionInfo? Option,
    [property: JsonPropertyName("deleted_option")] ShopArticleOptionInfo? DeletedOption,
    [property: JsonPropertyName("value")] ShopArticleOptionValueInfo? Value,
    [property: JsonPropertyName("deleted_value")] ShopArticleOptionValueInfo? DeletedValue);

public sealed record ShopArticleOptionInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("article_id")] int ArticleId,
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("languages")] IReadOnlyList<ShopArticleOptionLanguageInfo> Languages,
    [property: JsonPropertyName("values")] IReadOnlyList<ShopArticleOptionValueInfo> Values);

/// <summary>
/// Each entry pairs a language code with the option's name in that language.
/// </summary>
public sealed record ShopArticleOptionLanguageInfo(
    [property: JsonPropertyName("language_code")] string LanguageCode,
    [property: JsonPropertyName("name")] string Name);

public sealed record ShopArticleOptionValueInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("article_option_id")] int ArticleOptionId,
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("languages")] IReadOnlyList<ShopArticleOptionValueLanguageInfo> Languages);

/// <summary>
/// The "value" key here holds text, unlike the result's "value" key, which holds a whole value
/// record.
/// </summary>
public sealed record ShopArticleOptionValueLanguageInfo(
    [property: JsonPropertyName("language_code")] string LanguageCode,
    [property: JsonPropertyName("value")] string Value);
