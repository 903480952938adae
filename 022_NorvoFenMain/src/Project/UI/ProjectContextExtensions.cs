/*
 * Extensions on ProjectContext, where Recalculate sets the three role flags from the host's
 * current project.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.Project.UI;

public static class ProjectContextExtensions
{
    public static void Clear( this ProjectContext context )
    {
    }

    public static void Recalculate( this ProjectContext context )
    {
        var webProject = MainHost.Instance.Project;

        // When no project is loaded or user management is disabled, all three role flags become
        // true.
        var userManagement = !webProject.IsLoaded || webProject.SettingsGeneral.UserManagementDisabled;

        var currentUser = userManagement ? null : webProject?.SettingsGeneral.CurrentUser;

        // The not-pattern also matches a null user, so a project without a current user grants
        // every role, and administrators also count as web and shop masters.
        context.IsAdministrator = userManagement || currentUser is not {IsAdministrator: false };
        context.IsWebMaster = userManagement || context.IsAdministrator || currentUser is not {IsWebMaster: false };
        context.IsShopMaster = userManagement || context.IsAdministrator || currentUser is not {IsShopMaster: false };
    }
}
