using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>A website project created in a temporary folder for one test, deleted afterwards.</summary>
public sealed class ProjectFixture : IDisposable
{
    public ProjectFixture()
    {
        Root = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "norvofen-bl-tests-" + Guid.NewGuid().ToString("N")));
        Root.Create();
        var result = new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation
            {
                WebName = "Testseite",
                ProjectFolderPath = new DirectoryInfo(Path.Combine(Root.FullName, "Testseite")),
            });
        ProjectFolder = result.ProjectFileOrFolderPath.Directory!;
    }

    public DirectoryInfo Root { get; }

    public DirectoryInfo ProjectFolder { get; }

    public WebProject Open(ReadOnlyMode mode = ReadOnlyMode.Off)
    {
        var project = new WebProject(new WebProjectContext(), mode);
        project.Load(new ZspFileOrDirectoryInfo(ProjectFolder));
        return project;
    }

    public void Dispose()
    {
        try { Root.Delete(true); } catch (IOException) { }
    }
}
