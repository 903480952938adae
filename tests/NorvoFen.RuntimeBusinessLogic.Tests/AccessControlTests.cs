using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.Exceptions;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class AccessControlTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void ALoggedInEditorChangesOnlyThePagesHisGroupsMayEdit()
    {
        using var project = _fixture.Open();
        var folder = project.PageManager.RootProjectFolder!;
        var news = WebPageManager.FactorNewPage(folder);
        news.Name = "News";
        news.Store(StoreInformation.All);
        var other = WebPageManager.FactorNewPage(folder);
        other.Name = "Impressum";
        other.Store(StoreInformation.All);

        var group = new WebUserGroup(project) { Name = "Redaktion" };
        group.Store(StoreInformation.All);
        var user = new WebUser(project) { SamName = "ben" };
        user.Store(StoreInformation.All);
        user.AddToGroup(group);
        new WebPagePermission(news) { UserGroup = group, Permissions = UserPagePermission.CanEditArticles | UserPagePermission.CanAddSubPages, Entail = true }
            .Store(StoreInformation.All);

        // Nobody logged in: the single-user editor may do everything.
        Assert.True(project.AccessControlCentral.Can(AccessOperation.Edit, other));

        project.SettingsGeneral.CurrentUserSamName = "ben";
        Assert.Equal("ben", project.SettingsGeneral.CurrentUser!.SamName);
        using (project.AccessControlCentral.Check(PageAccessOperation.EditArticle, news))
        {
            Assert.Equal(1, project.AccessControlCentral.RunningOperations);
        }

        Assert.Equal(0, project.AccessControlCentral.RunningOperations);
        Assert.True(project.AccessControlCentral.Can(AccessOperation.Create, news));
        Assert.Throws<WebAccessControlException>(() => project.AccessControlCentral.Check(PageAccessOperation.EditArticle, other));
        Assert.False(project.AccessControlCentral.Can(AccessOperation.Edit, news));

        // A page added below gets the group's editing rights.
        var sub = WebPageManager.FactorNewPage(news);
        sub.Name = "Termine";
        sub.Store(StoreInformation.All);
        project.PageManager.PushSubPagePermissionDown(sub, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);
        Assert.True(project.AccessControlCentral.Can(AccessOperation.Edit, sub));

        group.Role = UserRole.WebMaster;
        group.Store(StoreInformation.All);
        Assert.True(project.AccessControlCentral.Can(AccessOperation.Edit, other));
    }
}
