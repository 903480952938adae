/*
 * Holds one page's change and build state as an immutable record, serialized with System.Text.Json
 * under snake_case property names.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property rather than the
/// constructor parameter, so JSON uses names like page_id; ModifiedUtc is nullable.
/// </summary>
public sealed record DirtyPageInfo(
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("tree_path")] string TreePath,
    [property: JsonPropertyName("project_folder_id")] int ProjectFolderId,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("output_changed")] bool OutputChanged,
    [property: JsonPropertyName("preview_changed")] bool PreviewChanged,
    [property: JsonPropertyName("output_build_state")] string OutputBuildState,
    [property: JsonPropertyName("preview_build_state")] string PreviewBuildState,
    [property: JsonPropertyName("modified_utc")] DateTime? ModifiedUtc);
