namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

public partial class WebFileAsset
{
    /// <summary>The file the asset was last imported from; null when it is not known or gone.</summary>
    public FileInfo? FullImportOriginFilePath =>
        LastImportedFilePath is { Exists: true } file ? file : null;

    /// <summary>Where the file shows in the asset management: its category path ("Dateien/Preise").</summary>
    public string VisualPath => Category?.SourceFolderRelative ?? string.Empty;
}
