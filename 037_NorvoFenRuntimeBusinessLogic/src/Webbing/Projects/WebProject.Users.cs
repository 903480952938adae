using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>The logged-in user's own settings (settings/user-&lt;ID&gt;.xml); the project's dynamic settings without one.</summary>
    public WebProjectSettingsDynamic SettingsDynamicUser => SettingsGeneral.CurrentUser?.Settings ?? SettingsDynamic;
}
