using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// From an image's address in the output or the preview back to its image asset: the build writes an image under its
/// output file name (<see cref="WebImageAsset.GetVisualOutputFileName"/>), so the file name of the address names the image.
/// </summary>
public sealed class ImageReverseCalculationHelper
{
    private readonly WebProject _project;

    public ImageReverseCalculationHelper(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>The image whose output file the path (from the website's root, also a full address) names; null for none.</summary>
    public WebImageAsset? GetImageOidFromPath(string? pathFromRoot)
    {
        if (string.IsNullOrWhiteSpace(pathFromRoot)) return null;

        var path = pathFromRoot.Split('?', '#')[0].Replace('\\', '/');
        var fileName = Uri.UnescapeDataString(path[(path.LastIndexOf('/') + 1)..]);
        return _project.AssetManager.GetImageAssetByVisualWorkingCopyFileName(fileName);
    }
}
