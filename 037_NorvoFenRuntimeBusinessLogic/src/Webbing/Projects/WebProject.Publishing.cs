using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>The publishing settings of the loaded project (settings/publishing.xml).</summary>
    public WebProjectSettingsPublishing SettingsPublishing => AreaState(() =>
    {
        if (!IsLoaded) throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        var settings = new WebProjectSettingsPublishing(this);
        settings.Load();
        return settings;
    });
}
