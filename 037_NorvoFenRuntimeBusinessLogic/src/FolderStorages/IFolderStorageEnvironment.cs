namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

/// <summary>
/// What the folder storage manager asks its host: another place for a folder (null keeps the
/// default one) and the expansion of the host's macros in paths.
/// </summary>
public interface IFolderStorageEnvironment
{
    DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind);

    string ExpandCommonUrlParameters(string url);
}
