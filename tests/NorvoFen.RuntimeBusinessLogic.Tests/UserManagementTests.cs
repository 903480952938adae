using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class UserManagementTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void AUserAddedToAGroupMayReadThePagesTheGroupProtects()
    {
        using var project = _fixture.Open();
        var folder = project.PageManager.RootProjectFolder!;
        var area = WebPageManager.FactorNewPage(folder);
        area.Name = "Intern";
        area.Store(StoreInformation.All);
        var sub = WebPageManager.FactorNewPage(area);
        sub.Name = "Protokolle";
        sub.Store(StoreInformation.All);

        var group = new WebUserGroup(project) { Name = "Vorstand", Role = UserRole.None };
        group.Store(StoreInformation.All);
        var user = new WebUser(project) { SamName = "anna", Password = "geheim" };
        user.Store(StoreInformation.All);
        new WebPagePermission(area) { UserGroup = group, CanRead = true, Entail = true }.Store(StoreInformation.All);

        bool mayRead(WebUser u, WebPage p) =>
            p.CumulatedEffectivePermissions.Where(x => x.CanRead).Any(x => u.Groups.Any(g => g.ID == x.UserGroupID));

        Assert.False(mayRead(user, sub));
        user.AddToGroup(group);
        user.AddToGroup(group);
        Assert.True(mayRead(user, sub));
        Assert.Equal(1, Convert.ToInt32(project.DataQuerier!.ExecuteValue("SELECT COUNT(*) FROM [UserMembership]")));

        var login = project.UserManager.GetUserBySamName("ANNA", UserRetrieveActiveMode.OnlyActive)!;
        Assert.True(login.CanLogin("geheim"));
        Assert.False(login.CanLogin("falsch"));

        Assert.Throws<InvalidOperationException>(() => group.Delete(StoreInformation.All));
        user.RemoveFromGroup(group);
        Assert.False(mayRead(user, sub));
        Assert.False(group.HasUsers);
    }

    [Fact]
    public void ASecondUserWithTheSameLoginNameIsRefused()
    {
        using var project = _fixture.Open();
        new WebUser(project) { SamName = "anna" }.Store(StoreInformation.All);
        Assert.Throws<InvalidOperationException>(() => new WebUser(project) { SamName = "Anna" }.Store(StoreInformation.All));
        Assert.False(WebUser.IsValidUserName("an na"));
    }
}
