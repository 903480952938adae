/*
 * Immutable records that describe the outcome of a website import and serialize to JSON with
 * snake_case keys. WebsiteImportResult is the root: it nests the source, options and paths records
 * defined here beside the metadata, mutation, project, template and summary records, then appends
 * progress messages and warning strings as read-only lists.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target is needed so that JsonPropertyName lands on each generated property rather
/// than on the constructor parameter, which fixes the serialized key.
/// </summary>
public sealed record WebsiteImportResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("source")] WebsiteImportSourceInfo Source,

    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("template")] ProjectTemplateInfo Template,
    [property: JsonPropertyName("options")] WebsiteImportOptionsInfo Options,
    [property: JsonPropertyName("paths")] WebsiteImportPathsInfo Paths,

    [property: JsonPropertyName("summary")] WebsiteImportSummaryInfo Summary,

    [property: JsonPropertyName("progress_messages")] IReadOnlyList<WebsiteImportProgressMessageInfo> ProgressMessages,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings
);

/// <summary>
/// Carries the URL as given next to its normalized form, so that both appear in the output.
/// </summary>
public sealed record WebsiteImportSourceInfo(
    [property: JsonPropertyName("source_url")] string SourceUrl,
    [property: JsonPropertyName("normalized_source_url")] string NormalizedSourceUrl,
    [property: JsonPropertyName("is_local_source")] bool IsLocalSource,
    [property: JsonPropertyName("detected_cms_type")] string DetectedCmsType
);

/// <summary>
/// WebNameOverride is the only nullable member here, so it is written as null when no override is
/// set.
/// </summary>
public sealed record WebsiteImportOptionsInfo(
    [property: JsonPropertyName("download_only_no_import")] bool DownloadOnlyNoImport,
    [property: JsonPropertyName("rebuild_after_import")] bool RebuildAfterImport,
    [property: JsonPropertyName("cleanup_downloaded_files")] bool CleanupDownloadedFiles,
    [property: JsonPropertyName("continue_when_norvofen_cms_detected")] bool ContinueWhenNorvoFenCmsDetected,
    [property: JsonPropertyName("web_name_override")] string? WebNameOverride,
    [property: JsonPropertyName("projects_root_path")] string ProjectsRootPath,
    [property: JsonPropertyName("project_templates_root_path")] string ProjectTemplatesRootPath,
    [property: JsonPropertyName("packaging_folder_path")] string PackagingFolderPath
);

/// <summary>
/// Every path is a non-nullable string.
/// </summary>
public sealed record WebsiteImportPathsInfo(
    [property: JsonPropertyName("project_path")] string ProjectPath,
    [property: JsonPropertyName("downloaded_to_folder_path")] string DownloadedToFolderPath,
    [property: JsonPropertyName("temp_folder_path")] string TempFolderPath
);
