/*
 * Starts, or asks to stop, the companion process named "producer-tbb-" plus the major assembly
 * version. EnsureStarted launches that exe minimized from the entry assembly's folder, but only
 * when no running process has that name. EnsureStopped does not kill anything. It writes a
 * terminate file with random content next to each running exe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Collections;
using ZetaShortPaths;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    public static class TbbProcessHelper
    {
        /// <summary>
        /// Example: assembly version 7.2 gives "producer-tbb-7". A missing version gives
        /// "producer-tbb-".
        /// </summary>
        private static string ProcessName => $"producer-tbb-{typeof(TbbProcessHelper).Assembly.GetName().Version?.Major}";

        public static void EnsureStarted()
        {
            if (Process.GetProcessesByName(ProcessName).Where(q => !q.SafeHasExited()).ToArray().None())
            {
                FileInfo currentLocation = new(Assembly.GetEntryAssembly()?.Location ?? string.Empty);
                FileInfo? exeFile = currentLocation.Directory?.CombineFile(ProcessName + ".exe");
                LogAndTraceHelper.LogInfo($"About to start Taskbar Buddy process „{exeFile}“.");
                Process.Start(new ProcessStartInfo { FileName = exeFile?.FullName, WindowStyle = ProcessWindowStyle.Minimized });
            }
        }
        
        public static void EnsureStopped()
        {
            foreach (Process taskbarProcess in Process.GetProcessesByName(ProcessName).Where(q => !q.SafeHasExited()).ToArray())
            {
                // A process may exit between the filter above and this iteration, so it is checked
                // again.
                if (taskbarProcess.SafeHasExited())
                {
                    continue;
                }

                // Example: C:\App\producer-tbb-7.exe running as process 1234 gives
                // C:\App\producer-tbb-7.1234.terminate, so each instance gets its own file.
                FileInfo? terminateFile = new FileInfo(taskbarProcess.MainModule?.FileName ?? string.Empty).ChangeExtension($".{taskbarProcess.Id}.terminate");
                LogAndTraceHelper.LogInfo($"About to write terminate-file for Taskbar Buddy at location „{terminateFile}“.");
                terminateFile?.WriteAllText(Guid.NewGuid().ToString("N"));
            }
        }
    }
}
