using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Project.UI;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>The app commands' enabled state as the routing engine asks the main page's handler for it (the engine
/// itself routes only from a focused window control and hooks the WinForms idle loop: neither exists here).</summary>
[Collection("MainHost")]
public sealed class CommandRoutingTests
{
    [Fact]
    public void Website_commands_are_enabled_only_while_a_project_is_open_in_the_main_host()
    {
        using var fixture = new ProjectFixture();
        var context = new MainFormContext { MainForm = null! };
        IUICommandRoutingTarget handler = new MainIndexCommandRoutingHandler(new MainIndex(), context);
        try
        {
            MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(fixture.ProjectFolder));
            context.Project.Recalculate();
            Assert.True(isEnabled(handler, AppCommandTypes.EditWebSettings));
            Assert.True(isEnabled(handler, AppCommandTypes.ShowFileManagement));

            MainHost.Instance.ClearWebProject(null);
            Assert.False(isEnabled(handler, AppCommandTypes.EditWebSettings));
            Assert.False(isEnabled(handler, AppCommandTypes.ShowFileManagement));
        }
        finally
        {
            MainHost.Instance.ClearWebProject(null);
        }
    }

    [Fact]
    public void Opening_another_website_waits_until_inline_editing_allows_changes()
    {
        var context = new MainFormContext { MainForm = null! };
        IUICommandRoutingTarget handler = new MainIndexCommandRoutingHandler(new MainIndex(), context);

        context.Project.InlineEditingAllowsChanges = false;
        Assert.False(isEnabled(handler, AppCommandTypes.OpenWebsiteWithFileOpenDialog));
        Assert.False(isEnabled(handler, AppCommandTypes.ExecuteNewWebsite));

        context.Project.InlineEditingAllowsChanges = true;
        Assert.True(isEnabled(handler, AppCommandTypes.OpenWebsiteWithFileOpenDialog));
        Assert.True(isEnabled(handler, AppCommandTypes.ExecuteNewWebsite));
    }

    [Fact]
    public void The_rights_follow_the_logged_in_user_and_user_management_stays_behind_its_licence()
    {
        using var fixture = new ProjectFixture();
        using (var project = fixture.Open())
        {
            new WebUser(project) { SamName = "anna", IsAdministrator = true }.Store(StoreInformation.All);
            new WebUser(project) { SamName = "ben" }.Store(StoreInformation.All);
        }

        var context = new MainFormContext { MainForm = null! };
        IUICommandRoutingTarget handler = new MainIndexCommandRoutingHandler(new MainIndex(), context);
        try
        {
            MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(fixture.ProjectFolder));
            // the user the main page hands on after the login
            MainHost.Instance.Project.SettingsGeneral.CurrentUserSamName = "ben";
            context.Project.Recalculate();
            Assert.False(isEnabled(handler, AppCommandTypes.EditWebSettings));

            MainHost.Instance.Project.SettingsGeneral.CurrentUserSamName = "anna";
            context.Project.Recalculate();
            Assert.True(isEnabled(handler, AppCommandTypes.EditWebSettings));
            Assert.False(isEnabled(handler, AppCommandTypes.ShowUserManagement));
        }
        finally
        {
            MainHost.Instance.ClearWebProject(null);
        }
    }

    /// <summary>What the routing engine asks each target (the engine itself routes only from a focused window control).</summary>
    private static bool isEnabled(IUICommandRoutingTarget target, UICommand command)
    {
        var enabled = false;
        var result = target.CheckCommandEnabled(ref enabled, command, UICommandArgs.Empty);
        Assert.Equal(UICommandResult.WasProcessed, result.CommandResult);
        return enabled;
    }
}
