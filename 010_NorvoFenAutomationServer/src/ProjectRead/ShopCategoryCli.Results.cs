/*
 * Declares immutable System.Text.Json result records for listing and mutating shop categories,
 * with every property mapped to a snake_case key. Both results carry metadata, project and shop
 * state, and they share ShopCategoryInfo as the per-category shape.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is a separate constructor argument and is not computed from Categories by this record.
/// </summary>
public sealed record ShopCategoriesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("categories")] IReadOnlyList<ShopCategoryInfo> Categories);

/// <summary>
/// Both Category and DeletedCategory are nullable, and nothing here requires either one to be set.
/// </summary>
public sealed record ShopCategoryMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("category")] ShopCategoryInfo? Category,
    [property: JsonPropertyName("deleted_category")] ShopCategoryInfo? DeletedCategory);

/// <summary>
/// ChildCategoryCount and ArticleLinkCount are stored as given and are not derived from any
/// collection in this record.
/// </summary>
public sealed record ShopCategoryInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("parent_id")] int ParentId,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("slug")] string? Slug,
    [property: JsonPropertyName("image_oid")] string? ImageOid,
    [property: JsonPropertyName("child_category_count")] int ChildCategoryCount,
    [property: JsonPropertyName("article_link_count")] int ArticleLinkCount,
    [property: JsonPropertyName("languages")] IReadOnlyList<ShopCategoryLanguageInfo> Languages);
