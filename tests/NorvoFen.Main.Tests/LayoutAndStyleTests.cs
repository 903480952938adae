using System.Reflection;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace;
using NorvoFen.Main.PageContent.Articles.Styles;
using NorvoFen.Main.PageContent.Articles.Styles.EditStyle;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>
/// The widget (article style) catalogue's jobs: where a widget may be stored and changed, a copy stored into the
/// project's own layout, an edited widget written back; as the catalogue and the widget dialog do it after the user chose.
/// </summary>
[Collection("MainHost")]
public sealed class LayoutAndStyleTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public LayoutAndStyleTests()
    {
        // As the main window opens a project.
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
    public void AWidgetCopiedIntoTheProjectsOwnLayoutIsStoredThereAndOffered()
    {
        copyLayoutIntoProject();
        Assert.Contains(FolderScope.CurrentLayout, ScopeAllowanceHelper.GetAllowedStoreScopes());

        // The catalogue's "copy": a copy of the selected widget, renamed in the widget dialog, stored where the user chose.
        var copy = _project.StyleManager.GetArticleStyleByName("text")!.Clone();
        copy.AdjustValuesForCopied();
        copy.Name = "hinweis";
        Assert.True(ArticleStyleStorer.Store(copy, OpenFor.Copy, FolderScope.CurrentLayout, out var scope));
        ArticleStylesCacheHelper.ClearCaches(sync: true);

        var stored = _project.StyleManager.GetArticleStyleByName("hinweis")!;
        Assert.Equal((FolderScope.CurrentLayout, FolderScope.CurrentLayout), (scope, stored.LoadedFromScope));
        Assert.StartsWith(_project.GetLayout()!.BaseFolderPath.FullName, stored.LoadedFromJsonFilePath);
        Assert.Equal(new[] { "title", "text" }, stored.GetFieldDefinitionsDeepFlat().Select(f => f.Name));
        Assert.True(ScopeAllowanceHelper.CanEditOrDeleteStyle(stored));
        Assert.NotNull(_project.StyleManager.GetArticleStyleByName("text"));
    }

    [Fact]
    public void AnEditedWidgetIsWrittenBackToItsOwnFile()
    {
        copyLayoutIntoProject();
        var style = _project.StyleManager.GetArticleStyleByName("text")!.Clone();
        style.Description = "Ein Textblock";

        Assert.True(ArticleStyleStorer.Store(style, OpenFor.Normal, null, out var scope));
        ArticleStylesCacheHelper.ClearCaches(sync: true);

        Assert.Equal(FolderScope.CurrentLayout, scope);
        Assert.Equal("Ein Textblock", _project.StyleManager.GetArticleStyleByName("text")!.Description);
    }

    [Fact]
    public void TheWidgetsOfAShippedLayoutCanNeitherBeChangedNorGetCopiesBesideThem()
    {
        Assert.False(ScopeAllowanceHelper.CanEditOrDeleteStyle(_project.StyleManager.GetArticleStyleByName("text")!));
        Assert.DoesNotContain(FolderScope.CurrentLayout, ScopeAllowanceHelper.GetAllowedStoreScopes());
    }

    [Fact]
    public async Task TheLayoutDesignerClosesWhileAnOperationWaitsForItsScreen()
    {
        // The designer's cancel waits until its screen shows the busy state; the screen updates on the thread that
        // closes the designer.
        var screenUpdated = new TaskCompletionSource();
        var session = new LayoutDesignerWorkspaceSession(new LayoutDesignerWorkspaceComponentParameters { WebProject = _project });
        session.StateChanged += () => screenUpdated.Task;
        var cancel = session.CancelAsync();

        Assert.True(Task.Run(session.Dispose).Wait(TimeSpan.FromSeconds(5)), "Closing waits for the operation.");
        screenUpdated.SetResult();
        await cancel;

        // The close takes effect once the operation is done: a later save does nothing.
        Assert.False((await session.SaveAsync()).WasSaved);
    }

    [Fact]
    public void AFileChangeArrivingAfterItsWatcherWasStoppedIsDropped()
    {
        // A file of the layout changes while developer mode or the layout designer stops watching: the event,
        // already on its way, comes from a watcher no longer in the list.
        File.WriteAllText(Path.Combine(_fixture.Root.FullName, "style.css"), "p {}");
        using var stopped = new FileSystemWatcher(_fixture.Root.FullName);
        var change = new FileSystemEventArgs(WatcherChangeTypes.Changed, _fixture.Root.FullName, "style.css");
        var designer = new LayoutFileChangesNotificationController();
        designer.Initialize(new LayoutEditorInformation());
        var notified = false;
        designer.LayoutFileWasChanged += (_, _) => notified = true;

        onChanged(designer, stopped, change);
        onChanged(new DeveloperModeFileChangeWatcher(DeveloperModeMainManager.Instance, _project), stopped, change);

        Assert.False(notified);
    }

    private static void onChanged(object watcherOwner, FileSystemWatcher source, FileSystemEventArgs e) =>
        watcherOwner.GetType().GetMethod("OnChanged", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(watcherOwner, [source, e]);

    /// <summary>
    /// What the "copy layout into the project" dialog does once the user confirmed and named the copy (its question and
    /// name boxes and the following rebuild need the window).
    /// </summary>
    private void copyLayoutIntoProject()
    {
        var copied = LayoutToLocalProjectCopyController.Copy(_project, _project.GetLayout(false)!, _project.GetVariant(true), "Mein Layout", null);
        copied.Scope = FolderScope.LocalProject;
        _project.SettingsLayout.LayoutFolderName = copied.FolderNameIntelligent;
        _project.SettingsLayout.Store();
    }
}
