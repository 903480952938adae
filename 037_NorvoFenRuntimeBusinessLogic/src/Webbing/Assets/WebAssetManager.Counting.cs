namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

public partial class WebAssetManager
{
    /// <summary>How many assets of the type can be chosen (images: all images; files: all files).</summary>
    public int CountSelectableAssetsByType(AssetType type) =>
        type == AssetType.Image ? readImages(null).Count : readFiles(null).Count;
}
