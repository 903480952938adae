/*
 * Holds flags that components share for the open project, and derives the three role flags from
 * the host's current project and user settings. Recalculate reads MainHost.Instance.Project each
 * time it runs, so it has to be called again after the project or current user changes for the
 * flags to stay in step.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShort = ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Project;

public sealed class ProjectContext
{
    public string? ProjectBaseFolderPath { get; set; }

    public ZetaShort.ZspFileOrDirectoryInfo? FileOrFolderPathToLoadWebProjectFrom { get; set; }

    public bool WantNotifyImport { get; set; }

    public bool IsAdministrator { get; set; }

    public bool IsWebMaster { get; set; }

    public bool IsShopMaster { get; set; }

    public bool InlineEditingAllowsChanges { get; set; } = true;

    public bool NeedInvalidateAllPageCodes { get; set; }
}

public static class ProjectContextExtensions
{

    public static void Clear(this ProjectContext context)
    {

    }

    public static void Recalculate(this ProjectContext context)
    {
        WebProject project = MainHost.Instance.Project;
        bool userManagementEnabled = project.IsLoaded && !project.SettingsGeneral.UserManagementDisabled;
        WebUser? user = !project.IsLoaded || !userManagementEnabled ? null : project?.SettingsGeneral.CurrentUser;

        // If no project is loaded or user management is disabled, all three roles come out true.
        // With user management on, `!= false` is true for a null user, so only an explicit false
        // denies a role. An administrator is also web master and shop master.
        context.IsAdministrator = !userManagementEnabled || user?.IsAdministrator != false;
        context.IsWebMaster = !userManagementEnabled || context.IsAdministrator || user?.IsWebMaster != false;
        context.IsShopMaster = !userManagementEnabled || context.IsAdministrator || user?.IsShopMaster!= false;
    }

}
