/*
 * Immutable records describe a project snapshot: its settings, a summary of counts, and one entry
 * per page. System.Text.Json serializes each property under the snake_case name in its
 * JsonPropertyName attribute, so renaming a C# property leaves the JSON unchanged, while editing
 * an attribute string changes it. The records hold no logic and don't refer to one another.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The encoding and generation options are plain strings, so this type doesn't check their allowed
/// values.
/// </summary>
public sealed record ProjectSnapshotSettingsInfo(
    [property: JsonPropertyName("www_address")] string WwwAddress,
    [property: JsonPropertyName("sitemap_generation_option")] string SitemapGenerationOption,
    [property: JsonPropertyName("rss_generation_option")] string RssGenerationOption,
    [property: JsonPropertyName("generate_robots_txt")] bool GenerateRobotsTxt,
    [property: JsonPropertyName("compress_css_files")] bool CompressCssFiles,
    [property: JsonPropertyName("compress_javascript_files")] bool CompressJavaScriptFiles,
    [property: JsonPropertyName("compress_html_files")] bool CompressHtmlFiles,
    [property: JsonPropertyName("written_text_file_encoding")] string WrittenTextFileEncoding
);

/// <summary>
/// Each total sits beside a returned count, keeping a collection's full size apart from how many
/// entries were sent. Truncated is a separate flag, not computed here.
/// </summary>
public sealed record ProjectSnapshotSummaryInfo(
    [property: JsonPropertyName("page_count")] int PageCount,
    [property: JsonPropertyName("pages_returned")] int PagesReturned,
    [property: JsonPropertyName("article_count")] int ArticleCount,
    [property: JsonPropertyName("articles_returned")] int ArticlesReturned,
    [property: JsonPropertyName("asset_count")] int AssetCount,
    [property: JsonPropertyName("assets_returned")] int AssetsReturned,
    [property: JsonPropertyName("truncated")] bool Truncated
);

/// <summary>
/// Parent and folder references are non-nullable ints, so an absent link must be written as some
/// int value.
/// </summary>
public sealed record ProjectPageSnapshotInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("parent_page_id")] int ParentPageId,
    [property: JsonPropertyName("project_folder_id")] int ProjectFolderId,
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("object_id")] string ObjectId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("file_name")] string FileName,
    [property: JsonPropertyName("folder_name")] string FolderName,
    [property: JsonPropertyName("target_url")] string TargetUrl,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("is_visible")] bool IsVisible,
    [property: JsonPropertyName("hide_in_tree")] bool HideInTree,
    [property: JsonPropertyName("article_count")] int ArticleCount,
    [property: JsonPropertyName("fingerprint")] string Fingerprint
);
