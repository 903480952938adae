namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

public sealed partial class ProjectLockManager
{
    public ProjectLockManager(WebProject? project, DirectoryInfo projectBaseFolderPath)
        : this(project, projectBaseFolderPath?.FullName!)
    {
    }
}
