/*
 * Immutable records carrying shop article data, with each property given an explicit JSON name in
 * snake_case. An article holds a list of per-language entries with localized text and prices, and
 * the variants result bundles that article with run metadata, project and shop state, and its
 * variants.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Two stock-related flags are nullable bools, so an unset value stays distinct from false, while
/// IsActive and FreeShipping always serialize as true or false.
/// </summary>
public sealed record ShopArticleInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("number")] string? Number,
    [property: JsonPropertyName("vendor")] string? Vendor,
    [property: JsonPropertyName("ean")] string? Ean,
    [property: JsonPropertyName("weight")] decimal Weight,
    [property: JsonPropertyName("vat_factor_to_use")] int VatFactorToUse,
    [property: JsonPropertyName("slug")] string? Slug,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("use_stock_management")] bool? UseStockManagement,
    [property: JsonPropertyName("allow_orders_with_zero_in_stock")] bool? AllowOrdersWithZeroInStock,
    [property: JsonPropertyName("free_shipping")] bool FreeShipping,
    [property: JsonPropertyName("attribute_set_id")] int AttributeSetId,
    [property: JsonPropertyName("category_ids")] IReadOnlyList<int> CategoryIds,
    [property: JsonPropertyName("languages")] IReadOnlyList<ShopArticleLanguageInfo> Languages);

/// <summary>
/// Prices live here rather than on the article, so each language entry carries its own Price and
/// NonReducedPrice.
/// </summary>
public sealed record ShopArticleLanguageInfo(
    [property: JsonPropertyName("language_code")] string LanguageCode,
    [property: JsonPropertyName("name")] string? Name,
    [property: JsonPropertyName("description")] string? Description,
    [property: JsonPropertyName("short_description")] string? ShortDescription,
    [property: JsonPropertyName("price")] decimal Price,
    [property: JsonPropertyName("non_reduced_price")] decimal NonReducedPrice,
    [property: JsonPropertyName("article_detail_template")] string? ArticleDetailTemplate,
    [property: JsonPropertyName("seo_name")] string? SeoName,
    [property: JsonPropertyName("seo_description")] string? SeoDescription);

/// <summary>
/// Count is a separate constructor argument, and nothing in this record ties it to the length of
/// Variants.
/// </summary>
public sealed record ShopArticleVariantsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("variants")] IReadOnlyList<ShopArticleVariantInfo> Variants);
