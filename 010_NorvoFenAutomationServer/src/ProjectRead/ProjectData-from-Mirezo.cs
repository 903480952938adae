/*
 * Immutable records carry page data, page SEO settings and a project-folder settings result for
 * JSON exchange through System.Text.Json. PageSeoInfo and ProjectFolderSettingsResult tie each
 * property to a fixed snake_case JSON name. PageInfo has no attributes, so its JSON names follow
 * the serializer options. The settings result nests a PageInfo as its project folder.
 */
using System.Collections.Generic;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// TitleOrName is stored as passed and is not derived from Title and Name, so whoever builds the
/// record decides its value.
/// </summary>
public sealed record PageInfo(
    int Id,
    int ParentPageId,
    int ProjectFolderId,
    string Type,
    int Position,
    string ObjectId,
    string Name,
    string Title,
    string TitleOrName,
    string FileName,
    string FolderName,
    string TargetUrl,
    bool IsActive,
    bool IsVisible,
    bool HideInTree);

/// <summary>
/// Record equality compares MetaKeywords with the list's own Equals, which for List&lt;T&gt; or
/// arrays checks the reference, not the items.
/// </summary>
public sealed record PageSeoInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("title")] string Title,
    [property: System.Text.Json.Serialization.JsonPropertyName("description")] string Description,
    [property: System.Text.Json.Serialization.JsonPropertyName("seo_keywords")] string SeoKeywords,
    [property: System.Text.Json.Serialization.JsonPropertyName("meta_keywords")] IReadOnlyList<string> MetaKeywords,
    [property: System.Text.Json.Serialization.JsonPropertyName("file_name")] string FileName,
    [property: System.Text.Json.Serialization.JsonPropertyName("file_type")] string FileType,
    [property: System.Text.Json.Serialization.JsonPropertyName("folder_name")] string FolderName,
    [property: System.Text.Json.Serialization.JsonPropertyName("target_url")] string TargetUrl,
    [property: System.Text.Json.Serialization.JsonPropertyName("target_target")] string TargetTarget,
    [property: System.Text.Json.Serialization.JsonPropertyName("target_no_follow")] bool TargetNoFollow,
    [property: System.Text.Json.Serialization.JsonPropertyName("sitemap_flag")] bool SitemapFlag,
    [property: System.Text.Json.Serialization.JsonPropertyName("always_build")] bool AlwaysBuild,
    [property: System.Text.Json.Serialization.JsonPropertyName("template_file")] string TemplateFile,
    [property: System.Text.Json.Serialization.JsonPropertyName("language_code")] string LanguageCode);

/// <summary>
/// Renaming any JsonPropertyName here changes the JSON field name that serialized output carries.
/// </summary>
public sealed record ProjectFolderSettingsResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
    [property: System.Text.Json.Serialization.JsonPropertyName("project_folder")] PageInfo ProjectFolder,
    [property: System.Text.Json.Serialization.JsonPropertyName("settings")] ProjectFolderSettingsInfo Settings);
