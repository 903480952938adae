using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;

/// <summary>Lists the snapshots of a project (see <see cref="SnapshotHelpers"/>).</summary>
public sealed class SnapshotManagementController
{
    private readonly WebProject _project;

    public SnapshotManagementController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public bool HasSnapshots() => GetSnapshots().Count > 0;

    /// <summary>The snapshots of the project, newest first; folders without a saved state are left out.</summary>
    public List<SnapshotInfo> GetSnapshots()
    {
        var folder = SnapshotHelpers.GetSnapshotsBaseFolder(_project);
        if (folder == null || !folder.Exists) return new List<SnapshotInfo>();
        return folder.GetDirectories()
            .Select(SnapshotHelpers.ReadInfo)
            .Where(i => i != null)
            .Select(i => i!)
            .OrderByDescending(i => i.TakenAt)
            .ToList();
    }
}
