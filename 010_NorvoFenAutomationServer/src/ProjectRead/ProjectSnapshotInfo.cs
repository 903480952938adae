/*
 * Defines immutable records that describe a project snapshot. Each property maps to a snake_case
 * JSON key through JsonPropertyName, so System.Text.Json reads and writes it under that name. The
 * top-level record nests the options, project, settings and summary records, plus lists of pages,
 * articles and assets.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// The property: target puts each attribute on the generated property rather than the
    /// constructor parameter, so the snake_case names apply when the record is serialized.
    /// </summary>
    public sealed record ProjectSnapshotInfo(
        [property: JsonPropertyName("schema_version")] string SchemaVersion,
        [property: JsonPropertyName("created_utc")] DateTime CreatedUtc,
        [property: JsonPropertyName("fingerprint")] string Fingerprint,
        [property: JsonPropertyName("options")] ProjectSnapshotOptionsInfo Options,
        [property: JsonPropertyName("project")] ProjectSnapshotProjectInfo Project,
        [property: JsonPropertyName("settings")] ProjectSnapshotSettingsInfo Settings,
        [property: JsonPropertyName("summary")] ProjectSnapshotSummaryInfo Summary,
        [property: JsonPropertyName("pages")] IReadOnlyList<ProjectPageSnapshotInfo> Pages,
        [property: JsonPropertyName("articles")] IReadOnlyList<ProjectArticleSnapshotInfo> Articles,
        [property: JsonPropertyName("assets")] IReadOnlyList<ProjectAssetSnapshotInfo> Assets
    );

    /// <summary>
    /// Carries two bool flags and a per-section int limit; nothing here constrains that limit's
    /// range.
    /// </summary>
    public sealed record ProjectSnapshotOptionsInfo(
        [property: JsonPropertyName("include_article_fingerprints")] bool IncludeArticleFingerprints,
        [property: JsonPropertyName("include_assets")] bool IncludeAssets,
        [property: JsonPropertyName("max_items_per_section")] int MaxItemsPerSection
    );

    /// <summary>
    /// Counts are plain ints, and nothing here ties them to the lengths of the parent record's
    /// lists.
    /// </summary>
    public sealed record ProjectSnapshotProjectInfo(
        [property: JsonPropertyName("project_path")] string ProjectPath,
        [property: JsonPropertyName("project_name")] string ProjectName,
        [property: JsonPropertyName("www_address")] string WwwAddress,
        [property: JsonPropertyName("database_type")] string DatabaseType,
        [property: JsonPropertyName("page_count")] int PageCount,
        [property: JsonPropertyName("project_folder_count")] int ProjectFolderCount,
        [property: JsonPropertyName("article_count")] int ArticleCount,
        [property: JsonPropertyName("image_asset_count")] int ImageAssetCount,
        [property: JsonPropertyName("file_asset_count")] int FileAssetCount
    );
}
