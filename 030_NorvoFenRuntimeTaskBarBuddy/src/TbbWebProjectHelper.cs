/*
 * Passes monitoring-list calls to a new TbbDetailedWebProjectHelper built with the application
 * title. Pausing is handled per project through a marker file, content\tbb-want-pause.json, inside
 * the project folder. A project counts as paused only while that file exists; its content is never
 * read. CheckThrowProjectMonitoringPaused turns a paused state into a TbbWantPauseException.
 */
using System.IO;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using ZetaShortPaths;

namespace NorvoFen.RuntimeTaskBarBuddy
{
	public static class TbbWebProjectHelper
	{
		private static readonly string _appTitle = RuntimeBaseConfiguration.ApplicationTitle;

		public static void EnsureProjectMonitored(string projectFolderPath) => new TbbDetailedWebProjectHelper(_appTitle).EnsureProjectMonitored(projectFolderPath);
		
		public static void EnsureProjectUnmonitored(string projectFolderPath) => new TbbDetailedWebProjectHelper(_appTitle).EnsureProjectUnmonitored(projectFolderPath);
		
		public static void EnsureProjectMonitoredOrUnmonitored(string projectFolderPath, bool monitor) => new TbbDetailedWebProjectHelper(_appTitle).EnsureProjectMonitoredOrUnmonitored(projectFolderPath, monitor);
	
		public static void PauseProjectMonitoring(string projectFolderPath) => TbbWebProjectPausingHelper.PauseProjectMonitoring(projectFolderPath);
		
		public static void UnpauseProjectMonitoring(string projectFolderPath) => TbbWebProjectPausingHelper.UnpauseProjectMonitoring(projectFolderPath);
		
		public static bool WantPauseProjectMonitoring(string projectFolderPath) => TbbWebProjectPausingHelper.WantPauseProjectMonitoring(projectFolderPath);
		
		public static void CheckThrowProjectMonitoringPaused(string projectFolderPath) => TbbWebProjectPausingHelper.CheckThrowProjectMonitoringPaused(projectFolderPath);
		
		public static bool IsProjectMonitored(string projectFolderPath) => new TbbDetailedWebProjectHelper(_appTitle).IsProjectMonitored(projectFolderPath);

		public static string[] AllProjectsToMonitor
		{
			get => new TbbDetailedWebProjectHelper(_appTitle).AllProjectsToMonitor;
			set => new TbbDetailedWebProjectHelper(_appTitle).AllProjectsToMonitor = value;
		}
	}

    internal static class TbbWebProjectPausingHelper
    {
        private const string Subfolder = "content";
        private const string Filename = "tbb-want-pause.json";

        public static void PauseProjectMonitoring(string projectBaseFolderPath)
        {
            FileInfo? wantPauseFilePath = ZspPathHelper.CombineFile(projectBaseFolderPath, Subfolder, Filename);
            // An existing marker is not rewritten. A new one is created with empty text.
            if (wantPauseFilePath != null && wantPauseFilePath.Exists) return;

            wantPauseFilePath?.WriteAllText(string.Empty);
        }

        public static void UnpauseProjectMonitoring(string projectBaseFolderPath)
        {
            ZspSafeFileExtensions.SafeDelete(ZspPathHelper.CombineFile(projectBaseFolderPath, Subfolder, Filename));
        }

        /// <summary>
        /// Only the presence of the marker matters.
        /// </summary>
        public static bool WantPauseProjectMonitoring(string projectBaseFolderPath)
        {
            return ZspSafeFileExtensions.SafeExists(ZspPathHelper.CombineFile(projectBaseFolderPath, Subfolder, Filename));
        }

        public static void CheckThrowProjectMonitoringPaused(string projectBaseFolderPath)
        {
            if (WantPauseProjectMonitoring(projectBaseFolderPath))
            {
                // The message embeds the project path, so the caller can tell which project is
                // paused.
                throw new TbbWantPauseException($@"Projekt '{projectBaseFolderPath}' ist zurzeit für den TBB pausiert.");
            }
        }
    }
}
