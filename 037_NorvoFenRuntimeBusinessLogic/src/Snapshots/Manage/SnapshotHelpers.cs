using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;

/// <summary>
/// Where the snapshots of a project lie: each one is a folder below <c>snapshots/</c> in the project folder,
/// named by the time it was taken, holding the project's saved state as a backup ZIP (see
/// <see cref="BackupAndRestore.Backup.CoreBackupController"/>), <see cref="InfoFileName"/> and, when one could be
/// made, <see cref="PreviewFileName"/>. Backups leave this folder out.
/// </summary>
public static class SnapshotHelpers
{
    public const string SnapshotsFolderName = @"snapshots";
    public const string InfoFileName = @"snapshot-info.json";
    public const string PreviewFileName = @"preview.png";
    public const string FolderNameFormat = @"yyyy-MM-dd-HH-mm-ss";

    public static DirectoryInfo? GetSnapshotsBaseFolder(WebProject project) =>
        project?.BaseFolderPath == null ? null : new DirectoryInfo(Path.Combine(project.BaseFolderPath.FullName, SnapshotsFolderName));

    /// <summary>The saved state (the backup ZIP) of the snapshot in <paramref name="snapshotFolderPath"/>; null when it holds none.</summary>
    public static FileInfo? GetSnapshotInFolder(DirectoryInfo? snapshotFolderPath)
    {
        if (snapshotFolderPath == null || !snapshotFolderPath.Exists) return null;
        return snapshotFolderPath.GetFiles(@"*" + ZipFileBackupTargetWriter.BackupFileExtension).OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
    }

    public static SnapshotInfo? ReadInfo(DirectoryInfo snapshotFolderPath)
    {
        if (GetSnapshotInFolder(snapshotFolderPath) == null) return null;
        var infoFile = Path.Combine(snapshotFolderPath.FullName, InfoFileName);
        var info = File.Exists(infoFile) ? JsonConvert.DeserializeObject<SnapshotInfo>(File.ReadAllText(infoFile)) : null;
        info ??= new SnapshotInfo { TakenAt = snapshotFolderPath.CreationTime };
        info.FolderPath = snapshotFolderPath;
        var preview = new FileInfo(Path.Combine(snapshotFolderPath.FullName, PreviewFileName));
        info.PreviewFilePath = preview.Exists ? preview : null;
        return info;
    }

    internal static void WriteInfo(DirectoryInfo snapshotFolderPath, SnapshotInfo info) =>
        File.WriteAllText(Path.Combine(snapshotFolderPath.FullName, InfoFileName), JsonConvert.SerializeObject(info, Formatting.Indented));
}
