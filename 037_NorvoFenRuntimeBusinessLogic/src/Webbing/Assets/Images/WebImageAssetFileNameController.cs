namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>The name under which an image is written to the output (its visual output file name).</summary>
public static partial class WebImageAssetFileNameController
{
    /// <summary>
    /// Names the image's output file <paramref name="nameWithoutExtension"/> (made a valid file name, with the
    /// working copy's extension, unique among the project's images); empty: the working copy's name again.
    /// With <paramref name="store"/> the image is stored.
    /// </summary>
    public static void SetContentCopyAndWorkingCopyOutputFileNames(this WebImageAsset asset, string? nameWithoutExtension, bool store = false)
    {
        if (asset == null) throw new ArgumentNullException(nameof(asset));
        if (string.IsNullOrWhiteSpace(nameWithoutExtension))
        {
            asset.VisualOutputFileName = null;
        }
        else
        {
            var extension = Path.GetExtension(asset.WorkingCopyFileName ?? asset.SourceFileName ?? string.Empty);
            var fileName = WebAssetManager.MakeValidFileName(nameWithoutExtension!.Trim() + extension);
            asset.VisualOutputFileName = asset.WebProject.AssetManager.MakeUniqueVisualOutputFileName(fileName, asset.ID);
        }

        if (store) asset.Store();
    }
}
