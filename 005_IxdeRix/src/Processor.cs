/*
 * Shuts down running processes whose names match a fixed list, in three passes. First it asks each
 * match to quit by writing a .terminate file beside its executable. Then it polls up to 4 seconds
 * per process for it to exit, and finally it kills any that are still running. The list of matches
 * built in the first loop is shared by all three passes. Each process is handled inside its own
 * try, so a failure on one is only logged and the rest still go ahead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace IxdeRix
{
    internal static class Processor
    {
        /// <summary>
        /// The entries are compared case-insensitively with Process.ProcessName, which has no .exe
        /// extension. The first entry carries this assembly's major version, e.g. version 3.1 gives
        /// producer-tbb-3; without a version it is producer-tbb-.
        /// </summary>
        private static readonly string[] _processNames =
        [
            $"producer-tbb-{typeof(Processor).Assembly.GetName().Version?.Major}",
            "httpd"
        ];

        public static void Process()
        {
            QuickLogger.Log("Starting to process.");
            doTerminateTaskBarBuddy();
            QuickLogger.Log("Finished processing.");
        }

        private static void doTerminateTaskBarBuddy()
        {
            QuickLogger.Log("Starting to terminate Taskbar Buddy.");
            try
            {
                var allProcesses = new List<Process>();
                // try to cooperatively end old processes
                var allProcessesArray = System.Diagnostics.Process.GetProcesses();
                foreach (var process in allProcessesArray)
                {
                    try
                    {
                        // Reading ProcessName can throw, for example for a process that has
                        // already exited, which is why this test has its own try.
                        if (_processNames.Any((x) => string.Equals(process.ProcessName, x, StringComparison.OrdinalIgnoreCase)))
                        {
                            allProcesses.Add(process);
                        }
                    }
                    catch (Exception e)
                    {
                        QuickLogger.Log($"Ignoring exception '{e.Message}' while adding process: {e}");
                    }
                }

                QuickLogger.Log($"Found {allProcesses.Count} Taskbar Buddy or related processes.");
                QuickLogger.Log($"Trying to cooperatively end {allProcesses.Count} processes.");
                foreach (var process in allProcesses)
                {
                    try
                    {
                        if (!process.HasExited)
                        {
                            // Example: C:\App\producer-tbb-3.exe with Id 1234 gives
                            // C:\App\producer-tbb-3.1234.terminate. Reading MainModule can throw
                            // for a process this one may not inspect; the catch below logs that
                            // and moves on.
                            string tempPidFilePath
                                = Path.ChangeExtension(process.MainModule?.FileName, "." + process.Id + ".terminate")!;
                            QuickLogger.Log($"About to write terminate-file for Taskbar Buddy process at location „{tempPidFilePath}“.");
                            // The file name carries the process id, and the content is a fresh
                            // 32-digit hex GUID. A null path becomes empty, which makes
                            // WriteAllText throw into the catch below.
                            File.WriteAllText(tempPidFilePath ?? string.Empty, Guid.NewGuid().ToString("N"));
                        }
                    }
                    catch (Exception e)
                    {
                        QuickLogger.Log($"Ignoring exception '{e.Message}' while trying to cooperative exit process: {e}");
                    }
                }
                QuickLogger.Log($"Finished trying to cooperatively end {allProcesses.Count} processes.");
                // wait 4 seconds
                foreach (var process in allProcesses)
                {
                    try
                    {
                        if (!process.HasExited)
                        {
                            QuickLogger.Log($"About to wait for {4000} milliseconds for Taskbar Buddy process at location „{process.MainModule?.FileName}“ to exit.");
                            // The waits run one after another, so three matched processes can take
                            // up to 12 seconds here. A process that exits during an earlier wait
                            // fails the HasExited check and adds no time.
                            SpinWait.SpinUntil(() => process.HasExited, 4000); // polls: WaitForExit does not wait for a process that is not a child (Mono)
                        }
                    }
                    catch (Exception e)
                    {
                        QuickLogger.Log($"Ignoring exception '{e.Message}' while waiting for process to cooperatively exit: {e}");
                    }
                }
                // hard-kill whats still alive
                QuickLogger.Log($"Trying to hard-kill at max. {allProcesses.Count} processes.");
                foreach (var process in allProcesses)
                {
                    try
                    {
                        if (!process.HasExited)
                        {
                            QuickLogger.Log("Process has not yet exited.");
                            QuickLogger.Log($"Hard killing Taskbar Buddy process at location „{process.MainModule?.FileName}“.");
                            // Kill does not wait for the exit, so the fixed 4-second sleep gives
                            // the process time to go before HasExited is checked and logged. Each
                            // killed process adds those 4 seconds.
                            process.Kill();
                            QuickLogger.Log($"Hard killed Taskbar Buddy process at location „{process.MainModule?.FileName}“.");
                            QuickLogger.Log($"Sleeping for '{4000}' ms now.");
                            Thread.Sleep(4 * 1_000);
                            QuickLogger.Log($"Finished sleeping for '{4000}' ms.");
                            if (process.HasExited)
                            {
                                QuickLogger.Log("Process hat exited.");
                            }
                            else
                            {
                                QuickLogger.Log("Process has not exited.");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        QuickLogger.Log($"Ignoring exception '{e.Message}' while hard-killing process: {e}");
                    }
                }
                QuickLogger.Log($"Finished trying to hard-kill at max. {allProcesses.Count} processes.");
            }
            catch (Exception e)
            {
                // This is reached only when something outside the per-process tries fails, such as
                // GetProcesses. The error is logged and not rethrown.
                QuickLogger.Log("Exception terminating Taskbar Buddy: " + e);
            }
            QuickLogger.Log("Finished terminating Taskbar Buddy.");
        }
    }
}
