namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>Where a loaded website project lies.</summary>
public sealed class WebProjectInformation
{
    public WebProjectInformation(DirectoryInfo projectFolder)
    {
        ProjectFolder = projectFolder ?? throw new ArgumentNullException(nameof(projectFolder));
    }

    public DirectoryInfo ProjectFolder { get; }

    public string ProjectPath => ProjectFolder.FullName;
}
