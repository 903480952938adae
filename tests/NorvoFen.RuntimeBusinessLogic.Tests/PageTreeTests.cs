using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class PageTreeTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public PageTreeTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private WebPage add(WebPage parent, string name)
    {
        var page = WebPageManager.FactorNewPage(parent);
        page.Name = name;
        page.OrderPosition = _project.PageManager.GetMaxChildPosition(parent) + 1;
        page.Store(StoreInformation.All);
        return page;
    }

    private WebProjectFolder addProjectFolder(string name)
    {
        var folder = _project.PageManager.FactorNewProjectFolder();
        folder.Name = name;
        folder.OrderPosition = _project.PageManager.GetMaxChildPosition(null) + 1;
        folder.Store(StoreInformation.All);
        return folder;
    }

    [Fact]
    public void AMovedPageTakesItsSubPagesIntoTheNewProjectFolder()
    {
        var first = _project.PageManager.RootProjectFolder!;
        var products = add(first, "Produkte");
        var shoes = add(products, "Schuhe");
        var boots = add(shoes, "Stiefel");
        var english = addProjectFolder("English");
        Assert.Equal(english.ID, english.ProjectFolderID);

        products.ParentPage = english;
        products.Store(StoreInformation.All);

        Assert.Equal(english.ID, _project.PageManager.GetPageByID(shoes.ID)!.ProjectFolderID);
        Assert.Equal(english.ID, _project.PageManager.GetPageByID(boots.ID)!.ProjectFolderID);
        Assert.Equal(new[] { "Produkte" }, _project.PageManager.GetPageChildPages(english).Select(p => p.Name));
        Assert.Equal(new[] { "Startseite" }, _project.PageManager.GetPageChildPages(first).Select(p => p.Name));
        Assert.Equal(2, _project.PageManager.ProjectFolderCount());
    }

    [Fact]
    public void APageCannotBeMovedBelowItsOwnSubPage()
    {
        var folder = _project.PageManager.RootProjectFolder!;
        var parent = add(folder, "Oben");
        var child = add(parent, "Unten");

        parent.ParentPage = child;
        Assert.Throws<InvalidOperationException>(() => parent.Store(StoreInformation.All));
        _project.ClearInMemoryCache();
        Assert.Equal(folder.ID, _project.PageManager.GetPageByID(parent.ID)!.ParentPageID);
    }

    [Fact]
    public void DeletingAPageDeletesItsSubTreeAndPermissions()
    {
        var folder = _project.PageManager.RootProjectFolder!;
        var members = add(folder, "Mitglieder");
        var list = add(members, "Liste");
        var group = new Webbing.UserManagement.WebUserGroup(_project) { Name = "Mitglieder" };
        group.Store(StoreInformation.All);
        var permission = new WebPagePermission(members) { UserGroup = group, CanRead = true };
        permission.Store(StoreInformation.All);
        Assert.True(group.HasPermissions);

        members.Delete(StoreInformation.All);

        Assert.Null(_project.PageManager.GetPageByID(members.ID));
        Assert.Null(_project.PageManager.GetPageByID(list.ID));
        Assert.False(group.HasPermissions);
        Assert.Equal(new[] { "Startseite" }, _project.PageManager.GetAllPagesDeep(folder, PageActiveMode.All, PageVisibleMode.All).Select(p => p.Name));
    }

    [Fact]
    public void ARenamedPageKeepsItsOldAddressAsRewriteInfo()
    {
        var page = add(_project.PageManager.RootProjectFolder!, "Über uns");
        page.FileName = "ueber-uns";
        page.Store(StoreInformation.All);
        Assert.Equal(0, countRewriteInfos());

        page.FileName = "wir";
        page.Store(StoreInformation.All);
        page.FileName = "ueber-uns";
        page.Store(StoreInformation.All);
        page.FileName = "team";
        page.Store(StoreInformation.All);

        var names = _project.DataQuerier!.ExecuteTable("SELECT [UrlName] FROM [PageUrlRewriteInfo] ORDER BY [ID]")
            .Rows.Cast<DataRow>().Select(r => (string)r[0]);
        Assert.Equal(new[] { "ueber-uns", "wir" }, names);
    }

    private int countRewriteInfos() =>
        Convert.ToInt32(_project.DataQuerier!.ExecuteValue("SELECT COUNT(*) FROM [PageUrlRewriteInfo]"));
}
