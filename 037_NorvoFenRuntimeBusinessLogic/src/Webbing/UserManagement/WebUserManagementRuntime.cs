using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>The user management of a website whose logins are switched on.</summary>
public sealed class WebUserManagementRuntime
{
    public WebUserManagementRuntime(WebProject webProject)
    {
        Users = new WebUserManagementUsers(webProject);
    }

    public WebUserManagementUsers Users { get; }
}
