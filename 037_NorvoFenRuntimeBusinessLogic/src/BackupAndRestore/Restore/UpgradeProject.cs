using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

/// <summary>
/// The program's upgrade of a restored project of an older version; true when the website must be
/// built again.
/// </summary>
public delegate Task<bool> UpgradeProject(ZspFileOrDirectoryInfo fileOrFolderPath, CancellationToken cancellationToken);
