using NorvoFen.AutomationServer.ProjectRead;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

namespace NorvoFen.AutomationServer.Tests;

/// <summary>A website project made by the core (as the core's example makes one), new for each test class.</summary>
public sealed class TestProject : IDisposable
{
    public TestProject()
    {
        Folder = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "norvofen-automation-tests", Guid.NewGuid().ToString("N")));
        new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation { WebName = "Automation", ProjectFolderPath = Folder });
        Service = new ProjectReadService();
    }

    public DirectoryInfo Folder { get; }

    public string ProjectPath => Folder.FullName;

    public ProjectReadService Service { get; }

    public void Dispose()
    {
        try { Folder.Delete(true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
