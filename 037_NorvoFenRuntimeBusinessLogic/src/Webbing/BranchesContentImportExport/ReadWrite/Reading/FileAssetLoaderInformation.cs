namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;

/// <summary>Where <see cref="FileAssetLoader"/> finds the files a package's nodes name.</summary>
public sealed class FileAssetLoaderInformation
{
    /// <summary>The package's media folder; null for a single-file package (contents embedded).</summary>
    public DirectoryInfo? MediaFolderPath { get; set; }
}
