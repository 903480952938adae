using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// Building and publishing (BuildPublish, Publishing).
public partial class WebProject
{
    /// <summary>Where the project is published to (settings/publishing.xml).</summary>
    public WebProjectSettingsPublishing SettingsPublishing => AreaState(() =>
    {
        var s = new WebProjectSettingsPublishing(this);
        s.Load();
        return s;
    });
}
