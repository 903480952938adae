using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>Copying pages, their name/value settings, object references and the marking of pages to build.</summary>
public sealed class PageStructureTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private WebProject _project;

    public PageStructureTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private void reopen()
    {
        _project.Dispose();
        _project = _fixture.Open();
    }

    [Fact]
    public void ADeepCopyOfAPageHasItsOwnContentSettingsAttributesAndSubPages()
    {
        var page = PageContentTests.AddPage(_project, "Leistungen");
        PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, page), "Intro");
        page.SetAreaCssClass("content", "breit");
        page.StoreDynamicSettingsToDB();
        page.SetAttribute("farbe", "blau", StoreInformation.All);
        var sub = WebPageManager.FactorNewPage(page);
        sub.Name = "Beratung";
        sub.Store(StoreInformation.All);

        var folder = _project.PageManager.RootProjectFolder!;
        var copy = WebPageManager.FactorNewPage(folder);
        copy.CopyAndStoreDeepFrom(page, folder, StoreInformation.All, p => p.Name = "Leistungen (Kopie)", null, true);
        reopen();

        var read = _project.PageManager.GetPageByID(copy.ID)!;
        Assert.Equal("Leistungen (Kopie)", read.Name);
        Assert.NotEqual(page.ObjectID, read.ObjectID);
        Assert.Equal("breit", read.GetAreaCssClass("content"));
        Assert.Equal("blau", read.GetAttributeValue("farbe"));
        Assert.Equal(new[] { "Intro" }, _project.PageManager.GetArticles(read, PageActiveMode.All).Select(a => a.Name));
        Assert.Equal(new[] { "Beratung" }, _project.PageManager.GetPageChildPages(read).Select(p => p.Name));
        Assert.Single(_project.PageManager.GetArticles(_project.PageManager.GetPageByID(page.ID)!, PageActiveMode.All));
    }

    [Fact]
    public void APagesNameValueSettingsGoWithThePage()
    {
        var page = PageContentTests.AddPage(_project, "Kontakt");
        page.SetAreaInlineCss("content", "margin:0");
        page.StoreDynamicSettingsToDB();
        reopen();
        page = _project.PageManager.GetPageByID(page.ID)!;
        Assert.Equal("margin:0", page.GetAreaInlineCss("content"));

        page.Delete(StoreInformation.All);
        var left = _project.DataQuerier!.ExecuteTable("SELECT COUNT(*) FROM [PageDynamicSetting]");
        Assert.Equal(0, Convert.ToInt32(left.Rows[0][0]));
    }

    [Fact]
    public void AnObjectReferenceFindsItsPageAndKeepsItsType()
    {
        var page = PageContentTests.AddPage(_project, "Impressum");
        var reference = WebHelper.BuildObjectIDString(page);

        Assert.Equal("oid://page/" + page.ObjectID, reference);
        Assert.Equal(ObjectType.Page, WebHelper.DetectObjectType(reference, out var plain));
        Assert.Equal(page.ObjectID, plain);
        Assert.Equal(ObjectType.Unknown, WebHelper.DetectObjectType(page.ObjectID));
        Assert.Equal(page.ID, _project.PageManager.GetPageByObjectIDLazy(reference)!.ID);
        Assert.Equal(page.ID, _project.PageManager.GetPageByObjectIDLazy(page.ObjectID)!.ID);
    }

    [Fact]
    public void AllPagesAreMarkedToBuildUnlessEverythingIsSwitchedOff()
    {
        var page = PageContentTests.AddPage(_project, "Neu");
        _project.DependencyManager.SetPagesBuilt(_project.PageManager.GetAllPageIDs(PageActiveMode.All, PageDirtyMode.All, StoreInformation.All), StoreInformation.All, "Test");
        Assert.Empty(_project.PageManager.GetAllPageIDs(PageActiveMode.All, PageDirtyMode.OnlyDirty, StoreInformation.All));

        _project.DependencyManager.EverythingReallyDisabled = true;
        _project.DependencyManager.SetAllPagesDirty("Test", PageSetDirtyMode.All);
        Assert.Empty(_project.PageManager.GetAllPageIDs(PageActiveMode.All, PageDirtyMode.OnlyDirty, StoreInformation.All));

        _project.DependencyManager.EverythingReallyDisabled = false;
        _project.DependencyManager.SetAllPagesDirty("Test", PageSetDirtyMode.All);
        Assert.Contains(page.ID, _project.PageManager.GetAllPageIDs(PageActiveMode.All, PageDirtyMode.OnlyDirty, new StoreInformation(OutputFlavor.Preview)));
    }

    [Fact]
    public void InsertedContainersAreNumberedInTheOrderOfTheArea()
    {
        var page = PageContentTests.AddPage(_project, "Reihenfolge");
        var first = PageContentTests.AddColumn(_project, page).Container!;
        var second = PageContentTests.AddColumn(_project, page).Container!;
        var inserted = new WebContainer(_project) { Page = page, AreaName = "content", OrderPosition = 99 };
        inserted.Store();

        WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(StoreInformation.All,
            new List<WebContainer> { first, inserted, second }, new[] { inserted });

        Assert.Equal(new[] { first.ID, inserted.ID, second.ID },
            _project.ContainerManager.GetContainersForPageAndArea(page, "content").Select(c => c.ID));
    }

    [Fact]
    public void APageCannotGoBelowItsOwnSubPage()
    {
        var page = PageContentTests.AddPage(_project, "Oben");
        var sub = WebPageManager.FactorNewPage(page);
        sub.Name = "Unten";
        sub.Store(StoreInformation.All);

        Assert.True(WebPageHierarchyHelper.IsPageIndirectChildOfOtherPage(sub, page));
        Assert.False(WebPageHierarchyHelper.IsPageIndirectChildOfOtherPage(page, sub));
    }
}
