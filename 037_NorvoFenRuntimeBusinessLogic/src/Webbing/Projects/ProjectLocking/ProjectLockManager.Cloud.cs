namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

/// <summary>The callers' names of the lock mode of a project in a shared (cloud) folder.</summary>
public sealed partial class ProjectLockManager
{
    public bool IsCloudMode
    {
        get => IsLockMode;
        set => IsLockMode = value;
    }

    public void ProcessCloudLock() => ProcessProjectLock();
}
