using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>The lock mode of the loaded project (a project in a folder several computers share).</summary>
    public ProjectLockManager ProjectLockManager => AreaState(() =>
        new ProjectLockManager(this, BaseFolderPath?.FullName ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.")));
}
