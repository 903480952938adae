using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Page.Delete;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.Pages.UI;
using NorvoFen.Main.Pages.UI.InsertNewPage.Helper;
using NorvoFen.Main.Pages.UI.Operations.Page.Delete;
using NorvoFen.Main.Pages.UI.Operations.Page.MoveUpDown;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using System.Reflection;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>The page tree's jobs: a page is added (as a copy of another), moved, and deleted through the controllers its menu calls.</summary>
[Collection("MainHost")]
public sealed class PagesTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;
    private readonly MainFormContext _context = new() { MainForm = null! };

    public PagesTests()
    {
        QueueWithoutWindow();
        // As the main window opens a project: the host's project is cleared, then loaded from the folder.
        MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
        _project = MainHost.Instance.Project;
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    [Fact]
    public void APageIsAddedAsACopyOfAnotherAndMovedUpInTheTree()
    {
        var folder = _project.PageManager.RootProjectFolder!;
        var home = folder.ChildPages.First();

        // The "new page" dialog, tab "copy of an existing page", under the project folder.
        var page = WebPageManager.FactorNewPage(folder);
        page.OrderPosition = _project.PageManager.GetMaxChildPosition(folder) + 1;
        page.Name = "Kontakt";
        PageDuplicateForNewPageHelper.ClonePage(_project, page, folder.ID, home.ID, folder.ID);

        var added = _project.PageManager.GetPageByID(page.ID)!;
        Assert.Equal(("Kontakt", folder.ID, home.Title), (added.Name, added.ProjectFolderID, added.Title));
        Assert.Equal(new[] { home.ID, page.ID }, folder.ChildPages.Select(p => p.ID));

        // The tree's "move up" on the selected node.
        select(page);
        new MainTreeMovePageUpDownController(_context, null!).MovePageUp();

        Assert.Equal(new[] { page.ID, home.ID }, _project.PageManager.GetPageChildPages(folder).Select(p => p.ID));
        Assert.Equal(new[] { 0, 1 }, folder.ChildPages.Select(p => p.OrderPosition));
    }

    [Fact]
    public async Task APageIsDeletedIntoTheRecycleBinOnlyWhenTheUserConfirms()
    {
        var folder = _project.PageManager.RootProjectFolder!;
        var page = WebPageManager.FactorNewPage(folder);
        page.Name = "Weg";
        page.Store();
        select(page);

        await new MainTreeDeletePageController(_context, null, new NoModal(), new Answer(false)).DeletePage();
        Assert.NotNull(_project.PageManager.GetPageByID(page.ID));

        await new MainTreeDeletePageController(_context, null, new NoModal(), new Answer(true)).DeletePage();
        Assert.Null(_project.PageManager.GetPageByID(page.ID));
        Assert.Equal(new[] { DeletedItemType.Page }, new RecyclerController(_project).GetDeletedItems(true).Select(i => i.Type));
    }

    [Fact]
    public async Task APageDeletedWithoutConfirmationIsDeletedWithoutAsking()
    {
        var page = WebPageManager.FactorNewPage(_project.PageManager.RootProjectFolder!);
        page.Name = "Weg";
        page.Store();
        select(page);

        await new MainTreeDeletePageController(_context, null, new NoModal(), new Answer(false)).DeletePage(null, new PageDeleteInformation { WantConfirm = false });

        Assert.Null(_project.PageManager.GetPageByID(page.ID));
    }

    [Fact]
    public void APageIsFoundByTheAddressOfItsPreview()
    {
        var page = WebPageManager.FactorNewPage(_project.PageManager.RootProjectFolder!);
        page.Name = "Kontakt";
        page.FolderName = "Info";
        page.Store();

        // As the preview asks which page the browser shows; the lookup fills on the program's thread queue.
        ThreadPoolManager.Instance.SetEnvironment(MainHost.Instance);
        ThreadPoolManager.Instance.Start();
        var lookup = new PageUrlLookupController(ThreadPoolManager.Instance);
        lookup.InitializeAndRefill(_project, "http://localhost:8080/preview/", "http://localhost:8080/output/");
        Assert.Equal(page.ID, lookup.GetPageIDForUrl("http://localhost:8080/preview/Info/kontakt.html"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ThePreviewsSyncTurnsFollowingLinksIntoTheTreeOnOrOffAsAsked(bool follow)
    {
        // The page tree as the sidebar holds it; the address is not the preview's, so no page is selected.
        var tree = new PageTree();
        typeof(PageTree).GetProperty("Context", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(tree, _context);
        _context.PagesAndPreview.NeedFollowLinksIntoTree = !follow;

        Assert.False(tree.CheckSync("http://example.com/kontakt.html", null, follow));
        Assert.Equal(follow, _context.PagesAndPreview.NeedFollowLinksIntoTree);
    }

    /// <summary>
    /// The host's idle queue runs on the window's message loop (Application.Idle and a WinForms timer), which needs
    /// the native WinForms code: here the queue is marked connected without them, so the tree refreshes the
    /// controllers queue after their work only wait in it.
    /// </summary>
    private static void QueueWithoutWindow()
    {
        var field = typeof(MainHost).GetField("_idleQueueProcessor", BindingFlags.NonPublic | BindingFlags.Instance)!;
        if (field.GetValue(MainHost.Instance) != null) return;
        var queue = new MainHostIdleQueueProcessor();
        typeof(MainHostIdleQueueProcessor).GetField("_didConnect", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(queue, true);
        field.SetValue(MainHost.Instance, queue);
    }

    private void select(WebPage page) =>
        _context.PagesAndPreview.TreeSelectionInformation = new PageTreeSelectionInformation(page.Transform(), null, null!);

    /// <summary>The user's answer to the question the dialog asks (a SweetAlert question box).</summary>
    private sealed class Answer(bool confirm) : IAsyncSweetAlertService
    {
        public Task<SweetAlertResult> FireAsync(SweetAlertOptions settings) =>
            Task.FromResult(new SweetAlertResult { IsConfirmed = confirm, IsDismissed = !confirm });

        public Task<SweetAlertResult> FireAsync(string title, string? message = null, SweetAlertIcon? icon = null) =>
            FireAsync(new SweetAlertOptions());
    }

    /// <summary>No modal window opens here; a job that needs one fails.</summary>
    private sealed class NoModal : IModalService
    {
        public IModalReference Show<TComponent>() where TComponent : IComponent => throw new InvalidOperationException(typeof(TComponent).Name);
        public IModalReference Show<TComponent>(string title) where TComponent : IComponent => Show<TComponent>();
        public IModalReference Show<TComponent>(string title, ModalOptions options) where TComponent : IComponent => Show<TComponent>();
        public IModalReference Show<TComponent>(string title, ModalParameters parameters) where TComponent : IComponent => Show<TComponent>();
        public IModalReference Show<TComponent>(string title, ModalParameters parameters, ModalOptions options) where TComponent : IComponent => Show<TComponent>();
        public IModalReference Show(Type component, string title, ModalParameters parameters, ModalOptions options) => throw new InvalidOperationException(component.Name);
    }
}
