/*
 * Defines the JSON shapes for listing an article's images and for changing one of its images. Each
 * shape carries result metadata plus the project, shop and article it concerns. System.Text.Json
 * writes each positional property under the snake_case name given by JsonPropertyName.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ShopArticleImagesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("images")] IReadOnlyList<ShopArticleImageInfo> Images);

/// <summary>
/// Image and DeletedImage are both nullable, so this one shape can report an affected image, a
/// removed image, or neither.
/// </summary>
public sealed record ShopArticleImageMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("article")] ShopArticleInfo Article,
    [property: JsonPropertyName("image")] ShopArticleImageInfo? Image,
    [property: JsonPropertyName("deleted_image")] ShopArticleImageInfo? DeletedImage);

/// <summary>
/// ImageOid and ImageAsset may each be null on their own, since nothing here ties one to the other.
/// </summary>
public sealed record ShopArticleImageInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("article_id")] int ArticleId,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("image_oid")] string? ImageOid,
    [property: JsonPropertyName("image_asset")] AssetInfo? ImageAsset);
