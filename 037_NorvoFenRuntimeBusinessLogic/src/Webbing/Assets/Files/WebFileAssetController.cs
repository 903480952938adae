namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

/// <summary>Work on one file asset.</summary>
public partial class WebFileAssetController
{
    public WebFileAssetController(WebFileAsset fileAsset)
    {
        FileAsset = fileAsset ?? throw new ArgumentNullException(nameof(fileAsset));
    }

    public WebFileAsset FileAsset { get; }

    /// <summary>
    /// An output file name made from <paramref name="fileName"/> that no other file asset writes to
    /// the same output folder: "name.pdf", else "name-2.pdf", "name-3.pdf" ...
    /// </summary>
    public string LookupUniqueDestinationFileName(string fileName)
    {
        var valid = WebAssetManager.MakeValidFileName(fileName);
        var folder = FileAsset.OutputFolder;
        var taken = new HashSet<string>(
            FileAsset.WebProject.AssetManager.GetAllFileAssets()
                .Where(a => a.ID != FileAsset.ID && a.OutputFolder.Equals(folder, StringComparison.OrdinalIgnoreCase))
                .Select(a => a.VisualOutputFileName ?? a.SourceFileName ?? string.Empty),
            StringComparer.OrdinalIgnoreCase);
        return WebAssetManager.MakeUniqueName(valid, taken.Contains);
    }
}
