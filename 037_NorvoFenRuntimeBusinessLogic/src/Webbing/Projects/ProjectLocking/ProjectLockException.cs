namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

/// <summary>
/// Thrown when a project is locked by another program (<see cref="ProjectLockManager.CheckWriteLock"/>);
/// the program shows its message as a warning.
/// </summary>
public sealed class ProjectLockException : InvalidOperationException
{
    public ProjectLockException(string message) : base(message)
    {
    }
}
