using System.IO;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    /// <summary>
    /// The pause check for a project folder that is not loaded (the taskbar buddy's jobs check the folders
    /// they go through before they open them).
    /// </summary>
    public static class TbbProjectFolderExtensions
    {
        /// <summary>
        /// Throws TbbWantPauseException while the taskbar buddy's work on the project folder is paused.
        /// </summary>
        public static void CheckThrowTbbProjectMonitoringPaused(this DirectoryInfo projectFolderPath) =>
            TbbWebProjectHelper.CheckThrowProjectMonitoringPaused(projectFolderPath.FullName);
    }
}
