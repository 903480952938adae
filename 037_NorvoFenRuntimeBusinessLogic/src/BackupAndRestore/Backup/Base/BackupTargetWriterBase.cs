using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Base;

/// <summary>
/// Where a backup's files are written (<see cref="Targets.ZipFileBackupTargetWriter"/>: one ZIP file).
/// The core controller adds the files under their path inside the backup, then calls <see cref="Finish"/>.
/// </summary>
public abstract class BackupTargetWriterBase
{
    protected BackupTargetWriterBase(IGlobalFolderEnvironment? environment, WebProject project)
    {
        Environment = environment;
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    protected IGlobalFolderEnvironment? Environment { get; }

    protected WebProject Project { get; }

    /// <summary>Adds a file under its relative path inside the backup ("/" separated).</summary>
    public abstract void AddFile(string filePath, string relativePath);

    /// <summary>Adds a text file (UTF-8).</summary>
    public abstract void AddText(string text, string relativePath);

    /// <summary>Writes the backup into the destination folder and returns the written file.</summary>
    public abstract string Finish(DirectoryInfo destinationFolder, Zeta.VoyagerLibrary.Core.Common.IO.Cancelable? cancelable);
}
