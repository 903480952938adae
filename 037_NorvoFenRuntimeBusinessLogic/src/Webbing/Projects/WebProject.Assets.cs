using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// The project's images and files (Webbing.Assets).
public partial class WebProject
{
    private WebAssetManager? _assetManager;

    public WebAssetManager AssetManager => _assetManager ??= new WebAssetManager(this);
}
