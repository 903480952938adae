using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>Opening a website into the main host and closing it, in the steps the main page takes
/// (its own component can't be made here: it registers with the command routing, which needs the window).</summary>
[Collection("MainHost")]
public sealed class WebsiteOpenCloseTests
{
    [Fact]
    public async Task A_website_opens_into_the_main_host_and_is_held_until_it_is_closed()
    {
        using var fixture = new ProjectFixture();
        withAutoLogon(fixture, "anna");
        var path = new ZspFileOrDirectoryInfo(fixture.ProjectFolder);
        try
        {
            // twice: the second time through the project that closing the first put in its place
            for (var i = 0; i < 2; i++)
            {
                var authentication = await ProjectOpenAuthenticationController.AuthenticateBeforeLoadAsync(null!, path);
                Assert.True(authentication.Success);
                Assert.Equal("anna", authentication.UserSamName);
                MainHost.Instance.Project.Load(path);
                Assert.True(MainHost.Instance.Project.IsLoaded);
                Assert.False(isFree(fixture.ProjectFolder));

                MainHost.Instance.ClearWebProject(null);
                Assert.False(MainHost.Instance.Project.IsLoaded);
                Assert.True(isFree(fixture.ProjectFolder));
            }
        }
        finally
        {
            MainHost.Instance.ClearWebProject(null);
        }
    }

    [Fact]
    public void The_next_website_opened_does_not_see_the_rows_the_host_cached_for_the_one_before()
    {
        using var first = new ProjectFixture();
        using var second = new ProjectFixture();
        withAutoLogon(first, "anna");
        try
        {
            MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(first.ProjectFolder));
            Assert.NotNull(MainHost.Instance.Project.UserManager.GetUserBySamName("anna"));
            MainHost.Instance.ClearWebProject(null);

            MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(second.ProjectFolder));
            Assert.Null(MainHost.Instance.Project.UserManager.GetUserBySamName("anna"));
        }
        finally
        {
            MainHost.Instance.ClearWebProject(null);
        }
    }

    /// <summary>The website's own settings: user management off, logged in as this user without asking.</summary>
    private static void withAutoLogon(ProjectFixture fixture, string samName)
    {
        using var project = fixture.Open();
        new WebUser(project) { SamName = samName, Password = "geheim" }.Store(StoreInformation.All);
        project.SettingsGeneral.UserManagementDisabled = true;
        project.SettingsGeneral.AutoLogonUserName = samName;
        project.SettingsGeneral.Store();
    }

    /// <summary>Whether another program could take the project for writing.</summary>
    private static bool isFree(DirectoryInfo projectFolder)
    {
        using var other = ProjectUsageHelper.TryAcquire(projectFolder.FullName);
        return other!.HasHandle;
    }
}
