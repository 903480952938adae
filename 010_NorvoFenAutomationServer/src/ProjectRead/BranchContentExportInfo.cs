/*
 * Immutable record describing one finished branch content export: destination root, name, whether
 * output was one file or a folder, file count, total bytes and UTC start and finish times.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// Each positional parameter becomes an init-only property, and the property target puts each
    /// JsonPropertyName on that property, so JSON uses the snake_case keys.
    /// </summary>
    public sealed record BranchContentExportInfo(
        [property: JsonPropertyName("destination_root_folder_path")]
        string DestinationRootFolderPath,
        [property: JsonPropertyName("name")]
        string Name,
        [property: JsonPropertyName("export_as_single_file")]
        bool ExportAsSingleFile,
        [property: JsonPropertyName("file_path")]
        string FilePath,
        [property: JsonPropertyName("folder_path")]
        string FolderPath,
        [property: JsonPropertyName("file_count")]
        int FileCount,
        [property: JsonPropertyName("size_bytes")]
        long SizeBytes,
        [property: JsonPropertyName("started_utc")]
        DateTime StartedUtc,
        [property: JsonPropertyName("finished_utc")]
        DateTime FinishedUtc)
    {
    }
}
