namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

/// <summary>The host's global folders (projects, backups, settings ...).</summary>
public interface IGlobalFolderEnvironment
{
    FolderStorageManager FolderStorageManager { get; }
}
