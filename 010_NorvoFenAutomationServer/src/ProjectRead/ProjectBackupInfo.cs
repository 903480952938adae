/*
 * Describes a backup file as an immutable record serialized to JSON with snake_case names: its
 * path, name, folder, size, UTC creation time and the flags for what it includes.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Each of the six boolean flags is serialized on its own. The record does no validation, so it
/// sets no rule between CopyWholeProjectRootTree and the narrower include options.
/// </summary>
public sealed record ProjectBackupInfo(
    [property: JsonPropertyName("file_path")] string FilePath,
    [property: JsonPropertyName("file_name")] string FileName,
    [property: JsonPropertyName("destination_folder_path")] string DestinationFolderPath,
    [property: JsonPropertyName("size_bytes")] long SizeBytes,
    [property: JsonPropertyName("created_utc")] DateTime CreatedUtc,
    [property: JsonPropertyName("include_media")] bool IncludeMedia,
    [property: JsonPropertyName("include_templates")] bool IncludeTemplates,
    [property: JsonPropertyName("include_output_folder")] bool IncludeOutputFolder,
    [property: JsonPropertyName("include_current_layout")] bool IncludeCurrentLayout,
    [property: JsonPropertyName("copy_whole_project_root_tree")] bool CopyWholeProjectRootTree,
    [property: JsonPropertyName("include_user_layouts_and_widgets")] bool IncludeUserLayoutsAndWidgets);
