namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;

/// <summary>Where <see cref="ImageAssetLoader"/> finds the images a package's nodes name.</summary>
public sealed class ImageAssetLoaderInformation
{
    /// <summary>The package's media folder; null for a single-file package (contents embedded).</summary>
    public DirectoryInfo? MediaFolderPath { get; set; }
}
