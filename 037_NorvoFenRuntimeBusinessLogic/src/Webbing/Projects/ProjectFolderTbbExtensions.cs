namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// The taskbar buddy's pause check on a project folder that is not loaded (its jobs check the folders
/// they go through before and while they work on them); WebProject.CheckThrowTbbProjectMonitoringPaused
/// does the same for a loaded project.
/// </summary>
public static class ProjectFolderTbbExtensions
{
    /// <summary>
    /// Throws TbbWantPauseException while the taskbar buddy's work on the project folder is paused.
    /// </summary>
    public static void CheckThrowTbbProjectMonitoringPaused(this DirectoryInfo projectFolderPath) =>
        NorvoFen.RuntimeTaskBarBuddy.TbbWebProjectHelper.CheckThrowProjectMonitoringPaused(projectFolderPath.FullName);
}
