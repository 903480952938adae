using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class ProjectCreationTests : IDisposable, IGlobalFolderEnvironment, IFolderStorageEnvironment
{
    private readonly DirectoryInfo _projects = new(Path.Combine(Path.GetTempPath(), "norvofen-bl-projects-" + Guid.NewGuid().ToString("N")));

    public ProjectCreationTests()
    {
        FolderStorageManager = new FolderStorageManager(this);
    }

    public FolderStorageManager FolderStorageManager { get; }

    public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => kind == FolderStorageKind.Projects ? _projects : null;

    public string ExpandCommonUrlParameters(string url) => url;

    public void Dispose()
    {
        try { _projects.Delete(true); } catch (IOException) { }
    }

    [Fact]
    public void ANewProjectGoesIntoTheHostsProjectsFolderUnderAFreeName()
    {
        var messages = new List<string?>();
        var controller = new WebProjectCreationController(new WebProjectCreateContext
        {
            Context = new WebProjectContext { GlobalFolderEnvironment = this },
            ProgressAction = info => messages.Add(info.ProgressText),
        });

        var first = controller.CreateProjectAsync(new WebProjectCreateInformation { WebName = "Mein Web" }).GetAwaiter().GetResult();
        var second = controller.CreateProject(new WebProjectCreateInformation { WebName = "Mein Web" });

        Assert.Equal(Path.Combine(_projects.FullName, "Mein Web"), first.ProjectFileOrFolderPath.FullName);
        Assert.Equal(Path.Combine(_projects.FullName, "Mein Web (2)"), second.ProjectFileOrFolderPath.FullName);
        Assert.Equal("Mein Web", new WebProjectHelper().IntelliGetWebProjectName(second.ProjectFileOrFolderPath));
        Assert.NotEmpty(messages);
        Assert.Throws<ArgumentException>(() => controller.CreateProject(new WebProjectCreateInformation { WebName = " " }));
    }
}
