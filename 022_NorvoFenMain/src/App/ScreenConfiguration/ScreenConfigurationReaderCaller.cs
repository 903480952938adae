/*
 * Decides whether all screens share the same DPI and scaling by running an external reader
 * executable that writes a JSON report, then caches the answer for the rest of the process. The
 * public method returns the cached value or calls the worker. The worker creates a unique temp
 * folder, starts the executable with the output path, waits for it, reads and deserializes the
 * JSON, and then removes the folder. The raw JSON is kept for later reading. A config switch can
 * bypass the executable and return a configured value instead.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using ScreenConfigurationReader.Config;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.App.ScreenConfiguration;

internal static class ScreenConfigurationReaderCaller
{
    /// <summary>
    /// Null until a check succeeds. A failed check leaves it null, so the next call runs the
    /// executable again.
    /// </summary>
    private static bool? _areAllScreensSameDpiAndScalingCache;
    private static string? _json;

    public static string? LastJson
    {
        get { return _json; }
    }

    /// <summary>
    /// With ignoreErrors true, any failure is traced and reported as false. With false, the
    /// exception propagates to the caller.
    /// </summary>
    public static bool AreAllScreensSameDpiAndScaling(bool ignoreErrors = true)
    {
        try
        {
            bool areSame = _areAllScreensSameDpiAndScalingCache ?? doAreAllScreensSameDpiAndScaling();
                           
            _areAllScreensSameDpiAndScalingCache = areSame;

            return _areAllScreensSameDpiAndScalingCache.Value;
        }
        catch (Exception ex) when (ignoreErrors)
        {
            Trace.TraceError(ex.ToString());

            return false;
        }
    }

    private static bool doAreAllScreensSameDpiAndScaling()
    {
        // Debug setting: when true, no process is started and the answer comes from a second
        // setting.
        bool debugDisableScreenConfigurationReaderCalling =
            ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["debug.disableScreenConfigurationReaderCalling"]);

        if (debugDisableScreenConfigurationReaderCalling)
        {
            bool result = ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["debug.areAllScreensSameDpiAndScaling"]);

            return result;
        }

        // A GUID-named folder gives each run its own output file.
        DirectoryInfo workingDir = ZspIOHelper.GetTempDirectory().CombineDirectory(Guid.NewGuid().ToString("D"));
        workingDir.Create();

        try
        {
            FileInfo outJsonFile = workingDir.CombineFile("monitor-config-results.json");
            
            ProcessStartInfo psi = new()
            {
                FileName = getExeFilePath(),
                Arguments = $"\"{outJsonFile}\"",
                UseShellExecute = false,
                CreateNoWindow = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                WorkingDirectory = workingDir.FullName
            };

            using Process process = new();
            process.StartInfo = psi;
            process.EnableRaisingEvents = true;

            StringBuilder? errorBuilder = new();

            process.OutputDataReceived += (_, e) =>
            {
                try
                {
                    if (e.Data is not null)
                    {
                        Trace.TraceInformation(e.Data);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Error while reading StandardOutput: " + ex.Message);
                }
            };

            process.ErrorDataReceived += (_, e) =>
            {
                try
                {
                    if (e.Data is not null)
                    {
                        errorBuilder?.AppendLine(e.Data);
                        Trace.TraceInformation(e.Data);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Error while reading StandardError: " + ex.Message);
                }
            };

            // Falls back to 10_000 ms when the setting is missing.
            int maxProcessWaitTimeMS = ConvertHelper.ToInt32(
                ConfigurationManager.AppSettings["screenConfigurationReaderCalling.maxProcessWaitTimeMS"],
                10_000);

            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            process.WaitForExit(maxProcessWaitTimeMS);

            // After the configured wait, this allows 3_000 ms more. With the default, that is up
            // to 13 seconds in all before the timeout exception.
            bool exited = process.WaitForExit(3_000);

            if (!exited)
            {
                throw new InvalidOperationException($"Process did not exit within {maxProcessWaitTimeMS} milliseconds.");
            }

            if (process.ExitCode != 0)
            {
                string? detailError = errorBuilder.ToString().Trim();

                throw new InvalidOperationException($"Process exited with code {process.ExitCode} and error '{detailError}'.");
            }

            if (!File.Exists(outJsonFile?.FullName))
            {
                throw new FileNotFoundException($"Cannot find '{outJsonFile}'.");
            }

            // Stored before deserialization, so LastJson holds the report even when parsing then
            // fails.
            string json = File.ReadAllText(outJsonFile.FullName);
            _json = json;

            Trace.TraceInformation(json);

            ScreenConfigurationReader.Config.ScreenConfiguration? configuration =
                JsonConvert.DeserializeObject<ScreenConfigurationReader.Config.ScreenConfiguration>(json);

            if (configuration is null)
            {
                throw new InvalidOperationException($"Cannot deserialize '{outJsonFile}'.");
            }

            // A report saying the monitors differ in DPI yields false.
            return !configuration.AreMonitorsDifferentDpi;
        }
        finally
        {
            // Runs on success and on every exception, so removal of the temp folder is attempted
            // either way.
            workingDir.SafeDelete();
        }
    }

    /// <summary>
    /// Prefers the executable in the configured alternative folder when it exists there, and
    /// otherwise uses the one beside the executing assembly. Throws if neither exists.
    /// </summary>
    private static string getExeFilePath()
    {
        const string exeFileName = "scr-cfg-rdr.exe";
            
        string? folderPath = ConfigurationManager.AppSettings["alternativeScreenConfigurationReaderFolderPath"];

        if (!String.IsNullOrEmpty(folderPath))
        {
            // When present, the placeholder is replaced by the executing assembly's folder, so the
            // setting can name a path relative to it.
            if (folderPath.ContainsNoCase("${SpecialFolder.ExecutingAssembly}"))
            {
                folderPath = folderPath.Replace("${SpecialFolder.ExecutingAssembly}",
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }

            string filePath = Path.GetFullPath(Path.Combine(folderPath, exeFileName));

            if (File.Exists(filePath))
            {
                return filePath;
            }
        }

        string defaultFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), exeFileName);

        if (!File.Exists(defaultFilePath))
        {
            throw new FileNotFoundException($"Cannot find '{exeFileName}' in '{folderPath}' or '{defaultFilePath}'.");
        }

        return defaultFilePath;
    }
}
