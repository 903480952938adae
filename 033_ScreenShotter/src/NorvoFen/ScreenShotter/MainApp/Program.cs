/*
 * Starts the capture program. It expects exactly one argument naming a JSON parameter file,
 * deserializes that file into the capture settings, points the logger at extra log files, and runs
 * the invisible capture form. The exit code is 0 only when the form finishes without setting a
 * failure. Wrong arguments, a missing or unreadable file, a null deserialization result or any
 * caught exception give -1. An unhandled-exception handler logs exceptions that escape elsewhere.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using NorvoFen.ScreenShotter.ClientLibrary.Internals;
using NorvoFen.ScreenShotter.MainApp.Internals;

namespace NorvoFen.ScreenShotter.MainApp;

internal static class Program
{
    /// <summary>
    /// Set to -1 by MainForm on failure and returned once Application.Run ends.
    /// </summary>
    public static int ExitCode { get; set; }

    private static readonly object _typeLock2 = new();
    private static bool _insideUhe = false;

    [STAThread]
    private static int Main(string[] args)
    {
        try
        {
            QuickLogger.Log("Starting application '" + Environment.CommandLine + "'.");
            AppDomain.CurrentDomain.UnhandledException += (_, e) =>
                {
                    // The lock makes reports from different threads log one at a time.
                    lock (_typeLock2)
                    {
                        // If the handler itself throws the unhandled exception event may
                        // be raised again, it that happens we might end up with an infinite
                        // recursion and a stack overflow.

                        if (!_insideUhe)
                        {
                            _insideUhe = true;
                            try
                            {
                                QuickLogger.LogError("Unhandled exception caught:");
                                QuickLogger.LogError(((Exception)e.ExceptionObject).Message);
                                QuickLogger.LogError(((Exception)e.ExceptionObject).ToString());
                            }
                            finally
                            {
                                _insideUhe = false;
                            }
                        }
                    }
                };
            // Any argument count other than one exits with -1 before the form is created.
            if (args == null || (args.Length != 1))
            {
                QuickLogger.LogError("Expected 1 parameter, found {0}. Exiting.", args.Length);
                return -1;
            }
            QuickLogger.Log("Parameters are valid.");
            var configPath = Path.GetFullPath(args[0]);
            if (File.Exists(configPath))
            {
                var configText = File.ReadAllText(configPath);
                QuickLogger.Log("Read params file from '" + configPath + "' with content:");
                QuickLogger.Log("---------------");
                QuickLogger.LogRaw(configText);
                QuickLogger.Log("---------------");
                // Invalid JSON throws and ends in the outer catch; input such as a JSON null
                // yields null here instead.
                var configObject = JsonConvert.DeserializeObject<InternalScreenShotInformation>(configText);
                if (configObject == null)
                {
                    QuickLogger.LogError("Configuration file path '{0}' does not contain valid JSON.", configPath);
                    return -1;
                }
                // TempErrorLogFilePath may be null or empty, in which case QuickLogger skips it.
                // The second path is a fixed file name inside LogFolderLocation.
                var paths = new System.Collections.Generic.List<string?>() { configObject.TempErrorLogFilePath };
                if (!string.IsNullOrEmpty(configObject.Information?.LogFolderLocation))
                    paths.Add(Path.Combine(configObject.Information?.LogFolderLocation ?? String.Empty, "torronix.log"));
                // Set after the first messages were written, so the first-log reset has already
                // run and these files are appended to, not cleared.
                QuickLogger.AdditionalLogFilePaths = paths.ToArray();
                // The file content is logged again so a copy also reaches the additional log
                // files. The reserialized form shows defaults, such as SleepSeconds 3, filled in
                // for absent keys.
                QuickLogger.Log("Read params file from '" + configPath + "' with content:");
                QuickLogger.Log("---------------");
                QuickLogger.LogRaw(configText);
                QuickLogger.Log("---------------");
                QuickLogger.Log("Read params file from '" + configPath + "' with interpreted JSON:");
                QuickLogger.Log("---------------");
                QuickLogger.LogRaw(JsonConvert.SerializeObject(configObject, Formatting.Indented));
                QuickLogger.Log("---------------");
                // Must run before the first window is created, since the text rendering default
                // can only be set then.
                ApplicationConfiguration.Initialize();
                // Blocks until MainForm closes itself after capture or failure.
                Application.Run(new MainForm() { ScreenShotInformation = configObject });
                return ExitCode;
            }
            QuickLogger.LogError("Configuration file path '{0}' does not exist.", configPath);
            return -1;
        }
        catch (Exception exception)
        {
            QuickLogger.LogError($"Error '{exception.Message}' during processing: {exception}");
            return -1;
        }
        finally
        {
            // Runs on every return path, including the early -1 exits.
            QuickLogger.Log("Finished application.");
        }
    }
}
