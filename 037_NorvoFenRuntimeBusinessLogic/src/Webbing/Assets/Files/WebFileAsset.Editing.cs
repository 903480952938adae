namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

public partial class WebFileAsset
{
    /// <summary>The file the asset was last imported from; null when it is not known or gone.</summary>
    public FileInfo? FullImportOriginFilePath =>
        string.IsNullOrWhiteSpace(LastImportedFilePath) || !File.Exists(LastImportedFilePath) ? null : new FileInfo(LastImportedFilePath!);

    /// <summary>Where the file shows in the asset management: its category path ("Dateien/Preise").</summary>
    public string VisualPath => Category?.SourceFolderRelative ?? string.Empty;
}
