namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

public sealed partial class FolderStorageManager
{
    /// <summary>The server packages of the transfer through a script on the web server, one subfolder per website host.</summary>
    public DirectoryInfo SatelliteFileTransferPackagesFolder =>
        get(FolderStorageKind.SatelliteFileTransferPackages, null, Path.Combine(@"Working", @"SatelliteFileTransfer"));
}
