using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// The project's images and files (Webbing.Assets).
public partial class WebProject
{
    public WebAssetManager AssetManager => AreaState(() => new WebAssetManager(this));
}
