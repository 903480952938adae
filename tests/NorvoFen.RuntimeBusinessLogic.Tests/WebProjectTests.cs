using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class WebProjectTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void CreatedProjectIsClosedAndOpenedAgainWithItsPages()
    {
        int pageID;
        using (var project = _fixture.Open())
        {
            var folder = project.PageManager.RootProjectFolder!;
            Assert.Equal("Testseite", folder.Name);
            var start = Assert.Single(project.PageManager.GetPageChildPages(folder));
            Assert.Equal("Startseite", start.Name);

            var page = WebPageManager.FactorNewPage(folder);
            page.Name = "Kontakt";
            page.OrderPosition = project.PageManager.GetMaxChildPosition(folder) + 1;
            page.Store(StoreInformation.All);
            pageID = page.ID;
            project.SettingsGeneral.UserManagementDisabled = true;
            project.SettingsGeneral.Store();
            Assert.True(project.Close(WaitFinishedInfo.None, false));
            Assert.False(project.IsLoaded);
        }

        var loaded = 0;
        var again = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly);
        again.Events.Loaded.Add((_, _) => loaded++, true);
        again.Load(new ZspFileOrDirectoryInfo(Path.Combine(_fixture.ProjectFolder.FullName, "content", "content.sdf")));
        Assert.Equal(1, loaded);
        Assert.Equal(_fixture.ProjectFolder.FullName, again.BaseFolderPath!.FullName);
        Assert.True(again.SettingsGeneral.UserManagementDisabled);
        Assert.Equal(new[] { "Startseite", "Kontakt" },
            again.PageManager.GetPageChildPages(again.PageManager.RootProjectFolder!).Select(p => p.Name));
        Assert.Equal("Kontakt", again.PageManager.GetPageByID(pageID)!.Name);
        again.Close(WaitFinishedInfo.All, true);
    }

    [Fact]
    public void AFolderThatIsNoProjectIsRefused()
    {
        var helper = new WebProjectHelper();
        Assert.True(helper.IsValidWebPath(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder)));
        Assert.False(helper.IsValidWebPath(new ZspFileOrDirectoryInfo(_fixture.Root)));
        Assert.Equal("Testseite", helper.IntelliGetWebProjectName(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder)));

        var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
        Assert.Throws<InvalidOperationException>(() => project.Load(new ZspFileOrDirectoryInfo(_fixture.Root)));
        Assert.False(project.IsLoaded);
    }

    [Fact]
    public void ACheckOpenVetoStopsTheOpeningAndReadOnlyRefusesChanges()
    {
        var vetoed = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
        vetoed.Events.CheckOpen.Add((_, e) => e.Success = false, true);
        Assert.Throws<WebProjectOpenRefusedException>(() => vetoed.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder)));

        using var project = _fixture.Open(ReadOnlyMode.ReadOnly);
        var page = project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!).Single();
        page.Name = "Geändert";
        Assert.Throws<InvalidOperationException>(() => page.Store(StoreInformation.All));
        Assert.Throws<InvalidOperationException>(() => project.SettingsGeneral.Store());
    }

    [Fact]
    public void APausedProjectIsReportedToTheTaskBarBuddysWork()
    {
        using var project = _fixture.Open(ReadOnlyMode.ReadOnly);
        project.CheckThrowTbbProjectMonitoringPaused();
        NorvoFen.RuntimeTaskBarBuddy.TbbWebProjectHelper.PauseProjectMonitoring(project.BaseFolderPath!.FullName);
        Assert.Throws<NorvoFen.RuntimeBase.App.TbbWantPauseException>(() => project.CheckThrowTbbProjectMonitoringPaused());
        Assert.True(new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(project.BaseFolderPath)));
    }

    [Fact]
    public void AProjectWhoseLoadingWasDisabledIsUnloadedAgain()
    {
        using (var project = _fixture.Open())
        {
            new Webbing.Projects.Loading.ProjectLoadForbiddenController(project).StoreProjectLoadDisabled(true, "{\"dialog\":1}");
        }

        using var again = _fixture.Open();
        var controller = new Webbing.Projects.Loading.ProjectLoadForbiddenController(again);
        var error = Assert.Throws<Webbing.Projects.Loading.ProjectLoadForbiddenException>(
            () => controller.CheckThrowForbidden(() => again.Close(WaitFinishedInfo.None, true)));
        Assert.Equal("{\"dialog\":1}", error.AdditionalJson);
        Assert.False(again.IsLoaded);

        using var enabled = _fixture.Open();
        new Webbing.Projects.Loading.ProjectLoadForbiddenController(enabled).StoreProjectLoadDisabled(false, null);
        new Webbing.Projects.Loading.ProjectLoadForbiddenController(enabled).CheckThrowForbidden(() => throw new InvalidOperationException());
    }
}
