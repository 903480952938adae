/*
 * Immutable result of restoring a project backup: the backup file's path, name and size, the
 * destination folder, counts of restored files, directories and skipped entries, configuration
 * file paths and UTC start and finish times.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// Record equality compares ProjectConfigurationFilePaths by reference, so two results with
    /// equal path lists held in different list instances are not equal.
    /// </summary>
    public sealed record ProjectBackupRestoreInfo(
        [property: JsonPropertyName("backup_file_path")]
        string BackupFilePath,
        [property: JsonPropertyName("backup_file_name")]
        string BackupFileName,
        [property: JsonPropertyName("backup_size_bytes")]
        long BackupSizeBytes,
        [property: JsonPropertyName("destination_folder_path")]
        string DestinationFolderPath,
        [property: JsonPropertyName("restored_file_count")]
        int RestoredFileCount,
        [property: JsonPropertyName("restored_directory_count")]
        int RestoredDirectoryCount,
        [property: JsonPropertyName("skipped_entry_count")]
        int SkippedEntryCount,
        [property: JsonPropertyName("project_configuration_file_paths")]
        IReadOnlyList<string> ProjectConfigurationFilePaths,
        [property: JsonPropertyName("started_utc")]
        DateTime StartedUtc,
        [property: JsonPropertyName("finished_utc")]
        DateTime FinishedUtc)
    {
    }
}
