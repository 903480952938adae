/*
 * Declares the JSON shapes returned by article mutations and by an article group import, whose
 * result gives the ids of each kind of imported content, with a count beside each list.
 */
#nullable enable annotations

using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Article is nullable, and DeletedArticle defaults to null, so callers that delete nothing can
/// leave that argument out.
/// </summary>
public sealed record ArticleMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("article")] ArticleInfo? Article,
    [property: JsonPropertyName("deleted_article")] ArticleInfo? DeletedArticle = null);

/// <summary>
/// Holds seven pairs of a count and an id list; each count is passed in separately, so the record
/// itself never checks it against its list's length.
/// </summary>
public sealed record ArticleGroupImportedContentInfo(
    [property: JsonPropertyName("container_count")] int ContainerCount,
    [property: JsonPropertyName("container_ids")] IReadOnlyList<int> ContainerIds,
    [property: JsonPropertyName("paragraph_count")] int ParagraphCount,
    [property: JsonPropertyName("paragraph_ids")] IReadOnlyList<int> ParagraphIds,
    [property: JsonPropertyName("paragraph_column_count")] int ParagraphColumnCount,
    [property: JsonPropertyName("paragraph_column_ids")] IReadOnlyList<int> ParagraphColumnIds,
    [property: JsonPropertyName("article_count")] int ArticleCount,
    [property: JsonPropertyName("article_ids")] IReadOnlyList<int> ArticleIds,
    [property: JsonPropertyName("image_asset_count")] int ImageAssetCount,
    [property: JsonPropertyName("image_asset_ids")] IReadOnlyList<int> ImageAssetIds,
    [property: JsonPropertyName("file_asset_count")] int FileAssetCount,
    [property: JsonPropertyName("file_asset_ids")] IReadOnlyList<int> FileAssetIds,
    [property: JsonPropertyName("asset_category_count")] int AssetCategoryCount,
    [property: JsonPropertyName("asset_category_ids")] IReadOnlyList<int> AssetCategoryIds);
