/*
 * Runs a PHP script with the bundled command-line interpreter and returns its standard output or
 * saves it to a temporary HTML file. The script is copied into a fresh temporary folder with a
 * prepend file's content placed in front of it. A php.ini is generated there from a template, and
 * the interpreter is started with -c, -f and key=value arguments after --. Output is logged and
 * returned, error output is logged as a warning, and the temporary folder is deleted afterwards
 * whether or not the run succeeded. WantExecute decides from the extension and a persisted setting
 * whether a request should be run.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.PhpInterpreter;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.TaskBarBuddy.AppHost;
using ZetaShortPaths;

internal static class PhpExecutionController
{
    /// <summary>
    /// Null when there is no current host or no folder storage manager.
    /// </summary>
    public static DirectoryInfo? PhpInterpreterBaseFolder
    {
        get
        {
            var fsManager = ((IGlobalFolderEnvironment?)TaskBarBuddyHost.Current)?.FolderStorageManager;
            return (fsManager?.PhpInterpreterFolder);
        }
    }

    public static FileInfo ExecutePhpScriptToTempFile(string instanceName, string phpScriptFilePath, IDictionary<string, string>? arguments = null)
    {
        LogCentral.SafeLogInfo($"[Web server {instanceName}] Executing PHP file „{phpScriptFilePath}“.");
        var fi = doExecutePhpScriptToTempFile(new FileInfo(phpScriptFilePath), arguments);
        LogCentral.SafeLogInfo($"[Web server {instanceName}] Finished executing PHP file „{phpScriptFilePath}“.");
        return (fi);
    }

    private static FileInfo doExecutePhpScriptToTempFile(FileInfo phpScriptFilePath, IDictionary<string, string>? arguments = null)
    {
        var tempBaseFolder = ZetaShortPaths.ZspIOHelper.GetTempDirectory();
        // The tick count gives each call its own file name, e.g. index.php becomes
        // index-<ticks>.html; the file is not deleted here.
        var tempFile = tempBaseFolder.CombineFile(String.Concat(phpScriptFilePath.NameWithoutExtension(), "-", DateTime.Now.Ticks, ".", "html"));
        tempFile.WriteAllText(doExecutePhpScript(phpScriptFilePath, arguments));
        return (tempFile);
    }

    private static string doExecutePhpScript(FileInfo phpScriptFilePath, IDictionary<string, string>? arguments = null)
    {
        var tempBaseFolder = ZetaShortPaths.ZspIOHelper.GetTempDirectory();
        // A folder named by the current tick count holds the ini file and the script copy for this
        // run only.
        var tempScriptFolder = tempBaseFolder.CombineDirectory(String.Concat("ZP-Temp-", DateTime.Now.Ticks)).CheckCreate();
        var phpIniFilePath = tempScriptFolder.CombineFile("php.ini");
        var tempPhpScriptFilePath = tempScriptFolder.CombineFile(phpScriptFilePath.Name);

        try
        {
            var phpContent = prepareContent(phpScriptFilePath.ReadAllText());
            tempPhpScriptFilePath.WriteAllText(phpContent);

            var interpreterFilePath = PhpInterpreterBaseFolder.CombineFile("php.exe");

            prepareIniFile(phpIniFilePath, phpScriptFilePath);
            var argumentString = buildArguments(tempPhpScriptFilePath, phpIniFilePath, arguments);
            var result = callInterpreter(interpreterFilePath, tempPhpScriptFilePath, phpScriptFilePath, phpIniFilePath, argumentString);

            return (result);
        }
        finally
        {
            // Runs even when the interpreter fails, so the exception data in callInterpreter is
            // read while the files still exist.
            tempScriptFolder.SafeDelete();
        }
    }

    private static string prepareContent(string phpContent)
    {
        var content = PhpInterpreterBaseFolder.CombineFile("norvofen.local.prepend.php").ReadAllText();
        // The prepend content runs before the script's own code because it comes first in the
        // file.
        return (content + Environment.NewLine + phpContent);
    }

    private static string buildArguments(FileInfo phpScriptFilePath, FileInfo iniFileFilePath, IDictionary<string, string>? arguments)
    {
        var sb = new StringBuilder();

        // Interpreter options come before --, and everything after it goes to the script, e.g.
        // {mode: x} gives -c "…php.ini" -f "…" -- "mode"="x" is-zp-preview=true.
        sb.Append($@"-c ""{iniFileFilePath.FullName}"" ");
        sb.Append($@"-f ""{phpScriptFilePath.FullName}"" ");
        sb.Append(@"-- ");
        arguments?.ForEach(arg => sb.Append($@"""{escapeArgument(arg.Key)}""=""{escapeArgument(arg.Value)}"" "));
        sb.Append($@"is-zp-preview=true ");

        var argsText = sb.ToString();
        return (argsText.Trim());
    }

    private static string escapeArgument(string? value)
    {
        if (String.IsNullOrEmpty(value))
        {
            return (string.Empty);
        }
        // Doubles backslashes that precede a quote and escapes the quote, following Windows
        // command-line parsing, so a\"b becomes a\\\"b.
        var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
        // Trailing backslashes are doubled so they do not escape the closing quote put around the
        // value, e.g. c:\dir\ becomes c:\dir\\.
        return (Regex.Replace(escaped, @"(\\+)$", @"$1$1"));
    }

    private static void prepareIniFile(FileInfo tempIniFile, FileInfo phpScriptFilePath)
    {
        var tempIniFileContent = PhpInterpreterBaseFolder.CombineFile("php.norvofen-direct.ini")?.ReadAllText() ?? string.Empty;
        // Points the include path at the original script's folder, so sibling files can be
        // included.
        tempIniFileContent = tempIniFileContent.Replace("{IncludeFolderPath}", phpScriptFilePath.Directory?.FullName);
        // The interpreter folder goes in without a trailing backslash, e.g. C:\php\ becomes
        // C:\php.
        tempIniFileContent = tempIniFileContent.Replace("{PhpInterpreterBaseFolderPathUnconverted}", unconvertPath(PhpInterpreterBaseFolder.FullName));

        tempIniFile.Directory.CheckCreate();
        tempIniFile.WriteAllText(tempIniFileContent);
    }

    private static string? unconvertPath(string? fullName)
    {
        return (fullName?.TrimEnd('\\'));
    }

    private static string callInterpreter(FileInfo phpInterpreterFilePath, FileInfo phpScriptFilePath, FileInfo originalPhpScriptFilePath, FileInfo phpIniFilePath, string? arguments)
    {
        LogCentral.SafeLogInfo($"About to start PHP interpreter at „{phpInterpreterFilePath}“ with args „{arguments}“ in working directory „{phpScriptFilePath.Directory}“.");

        var processStartInfo = new ProcessStartInfo
        {
            FileName = phpInterpreterFilePath.FullName,
            WorkingDirectory = phpScriptFilePath.Directory?.FullName,
            WindowStyle = ProcessWindowStyle.Hidden,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            CreateNoWindow = true,
            Arguments = arguments,
            UseShellExecute = false
        };

        using (var process = new Process())
        {
            process.StartInfo = processStartInfo;
            process.EnableRaisingEvents = true;
            process.Start();
            // Standard error is read in the background while standard output is read, and both
            // before WaitForExit, so a full output pipe cannot block the interpreter.
            var errorTask = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            var error = errorTask.Result;
            LogCentral.SafeLogInfo(output);
            LogCentral.SafeLogWarn(error);

            process.WaitForExit();
            // Only a negative exit code counts as failure; a positive one returns the output as if
            // the run had succeeded.
            if (process.ExitCode < 0)
            {
                // The Data entries carry the paths and full contents of both scripts and of the
                // ini file for diagnosis.
                var exceptionMessage = $"Fehler {process.ExitCode} beim Ausführen des PHP-Skripts „{phpScriptFilePath}“: {error.Trim()}";
                var exception = new Exception(exceptionMessage);
                exception.Data["PHP interpreter file path"] = phpInterpreterFilePath.FullName;
                exception.Data["PHP script file path"] = phpScriptFilePath.FullName;
                exception.Data["PHP original script file path"] = originalPhpScriptFilePath.FullName;
                exception.Data["PHP script content"] = phpScriptFilePath.ReadAllText();
                exception.Data["PHP original script content"] = originalPhpScriptFilePath.ReadAllText();
                exception.Data["PHP ini file content"] = phpIniFilePath.ReadAllText();
                throw exception;
            }

            return (output);
        }
    }

    internal static bool WantExecute(string originalFilePath)
    {
        // Matches .php regardless of case, and runs only while the persisted wantExecutePhpFiles
        // value converts to true, with true passed as the fallback.
        return originalFilePath.EndsWithNoCase(".php") && ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("wantExecutePhpFiles"), true);
    }
}
