using NorvoFen.Main.AppHost;
using NorvoFen.Main.Recycler.ViewControllers;
using NorvoFen.Main.Recycler.ViewControllers.Restore;
using NorvoFen.Main.Recycler.ViewModels.Restore;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>The recycle bin's list and restore, as its component runs them against the project open in the host.</summary>
[Collection("MainHost")]
public sealed class RecyclerTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public RecyclerTests()
    {
        // As the main window opens a project: the open one is cleared, then the host's project loads the folder.
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    private static WebPage addPage(WebPage parent, string name)
    {
        var page = WebPageManager.FactorNewPage(parent);
        page.Name = name;
        page.Store(StoreInformation.All);
        return page;
    }

    /// <summary>What the page delete does with the recycle bin switched on: the page is recorded, then deleted.</summary>
    private static void deleteIntoRecycler(WebPage page)
    {
        new RecyclerItemDeletionNotifier(page.WebProject).NotifyAboutToDelete(page, true);
        page.Delete(StoreInformation.All);
    }

    [Fact]
    public void ADeletedPageIsListedAndRestoredUnderItsFolder()
    {
        var project = MainHost.Instance.Project;
        var page = addPage(project.PageManager.RootProjectFolder!, "Impressum");
        var objectID = page.ObjectID;
        deleteIntoRecycler(page);

        var row = RecyclerViewModelHelper.GetViewModel(Assert.Single(new RecyclerController(project).GetDeletedItems(false)));
        Assert.Equal("Impressum", row.UserReadableName);
        var result = Assert.IsType<PageRestoreResult>(new RecyclerRestoreHelper(project).TryRestore(row.Model));

        Assert.True(result.Success);
        var restored = project.PageManager.GetPageByObjectIDLazy(objectID);
        Assert.NotNull(restored);
        Assert.Equal("Impressum", restored.Name);
        Assert.Equal(project.PageManager.RootProjectFolder!.ID, restored.ProjectFolder?.ID);
    }

    [Fact]
    public void APageWhoseParentIsGoneIsNotRestoredAndSaysWhy()
    {
        var project = MainHost.Instance.Project;
        var parent = addPage(project.PageManager.RootProjectFolder!, "Team");
        deleteIntoRecycler(addPage(parent, "Anna"));
        parent.Delete(StoreInformation.All);

        var item = Assert.Single(new RecyclerController(project).GetDeletedItems(false));
        var result = new RecyclerRestoreHelper(project).TryRestore(item);

        Assert.False(result.Success);
        Assert.Contains("übergeordnete Seite", result.Message);
        Assert.DoesNotContain(project.PageManager.GetAllPagesFlat(), p => p.Name == "Anna");
    }
}
