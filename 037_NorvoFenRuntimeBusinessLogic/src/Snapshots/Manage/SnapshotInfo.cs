using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;

/// <summary>One snapshot of a project, as <see cref="SnapshotManagementController.GetSnapshots"/> lists it.</summary>
public sealed class SnapshotInfo
{
    public string? Description { get; set; }

    public DateTime TakenAt { get; set; }

    public string? WebName { get; set; }

    [JsonIgnore]
    public DirectoryInfo? FolderPath { get; set; }

    [JsonIgnore]
    public FileInfo? PreviewFilePath { get; set; }
}
