using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// The project's images and files (Webbing.Assets).
public partial class WebProject
{
    public WebAssetManager AssetManager => AreaState(() => new WebAssetManager(this));

    public WebProjectSettingsImages SettingsImages => AreaState(() =>
    {
        var settings = new WebProjectSettingsImages(this);
        settings.Load();
        return settings;
    });
}
