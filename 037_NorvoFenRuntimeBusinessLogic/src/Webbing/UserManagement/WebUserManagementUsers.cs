using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>
/// The users and groups of a website with the configurations of their import from an Active
/// Directory (kept in the general settings).
/// </summary>
public sealed class WebUserManagementUsers
{
    public WebUserManagementUsers(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public WebUserManager UserManager => WebProject.UserManager;

    public ActiveDirectoryImportConfigurationCollection ActiveDirectoryImportConfigurations =>
        WebProject.SettingsGeneral.ActiveDirectoryImportConfigurations;

    /// <summary>Writes what was changed beside the rows (the import configurations, with their last run).</summary>
    public void SaveChanges()
    {
        WebProject.SettingsGeneral.StoreActiveDirectoryImportConfigurations();
        WebProject.FlushChanges();
    }
}
