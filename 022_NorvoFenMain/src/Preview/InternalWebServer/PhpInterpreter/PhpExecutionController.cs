/*
 * Runs a PHP script with the bundled php.exe and returns its standard output, either as a string
 * or written to an HTML file in the temp folder. Each run writes its own php.ini, generated from a
 * template in the interpreter folder, into a fresh temp directory that is deleted afterwards. The
 * interpreter is then started hidden with both output streams redirected. Caller-supplied
 * key/value pairs reach the script after "--", quoted by Windows command-line rules, followed by a
 * fixed is-zp-preview=true flag. WantExecute decides, from the extension and a persisted setting,
 * whether a .php file takes this path.
 */
using System.Diagnostics;
using System.Text;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.InternalWebServer.PhpInterpreter;

internal static class PhpExecutionController
{
    /// <summary>
    /// Null when the host instance or its folder storage manager is null; every other member here
    /// resolves php.exe, the ini template and the prepend script against this folder.
    /// </summary>
    public static DirectoryInfo PhpInterpreterBaseFolder => ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager?.PhpInterpreterFolder;

    public static FileInfo ExecutePhpScriptToTempFile(string instanceName, string phpScriptFilePath, IDictionary<string, string> arguments = null)
    {
        LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Executing PHP file „{phpScriptFilePath}“.");
        FileInfo result = ExecutePhpScriptToTempFile(new FileInfo(phpScriptFilePath), arguments);
        LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Finished executing PHP file „{phpScriptFilePath}“.");
        return result;
    }

    private static FileInfo ExecutePhpScriptToTempFile(FileInfo phpScriptFilePath, IDictionary<string, string> arguments = null)
    {
        DirectoryInfo tempDirectory = ZspIOHelper.GetTempDirectory();
        // The name is the script name plus ticks, e.g. "index-<ticks>.html" for index.php; this
        // class does not delete the file, so whoever receives it keeps it.
        FileInfo tempFile = tempDirectory.CombineFile($"{phpScriptFilePath.NameWithoutExtension()}-{DateTime.Now.Ticks}.html");
        tempFile.WriteAllText(ExecutePhpScript(phpScriptFilePath, arguments));
        return tempFile;
    }

    private static string ExecutePhpScript(FileInfo phpScriptFilePath, IDictionary<string, string> arguments = null)
    {
        DirectoryInfo tempDirectory = ZspIOHelper.GetTempDirectory();
        // Each run gets its own ticks-named folder for php.ini, and the finally block deletes it
        // even when the interpreter call throws.
        DirectoryInfo extractDirectory = tempDirectory.CombineDirectory($"ZP-Temp-{DateTime.Now.Ticks}").CheckCreate();
        FileInfo tempIniFile = extractDirectory.CombineFile("php.ini");
        try
        {
            FileInfo phpInterpreterFilePath = PhpInterpreterBaseFolder.CombineFile("php.exe");
            prepareIniFile(tempIniFile, phpScriptFilePath);
            string arguments2 = buildArguments(phpScriptFilePath, tempIniFile, arguments);
            // The same file is passed as both script and original, so both appear identically in
            // the error data.
            string result = callInterpreter(phpInterpreterFilePath, phpScriptFilePath, phpScriptFilePath, tempIniFile, arguments2);
            return result;
        }
        finally
        {
            extractDirectory.SafeDelete();
        }
    }

    private static string buildArguments(FileInfo phpScriptFilePath, FileInfo iniFileFilePath, IDictionary<string, string> arguments)
    {
        StringBuilder sb = new StringBuilder();
        // Example: {"a":"b"} gives -c "<ini>" -f "<script>" -- "a"="b" is-zp-preview=true; the
        // trailing space is trimmed at the end.
        sb.Append($"-c \"{iniFileFilePath.FullName}\" ");
        sb.Append($"-f \"{phpScriptFilePath.FullName}\" ");
        sb.Append("-- ");
        if (arguments != null)
        {
            arguments.ForEach(delegate (KeyValuePair<string, string> arg)
            {
                sb.Append($"\"{escapeArgument(arg.Key)}\"=\"{escapeArgument(arg.Value)}\" ");
            });
        }
        sb.Append("is-zp-preview=true ");
        return sb.ToString().Trim();
    }

    /// <summary>
    /// Applies Windows argument quoting: backslashes are escapes only before a quote, so n
    /// backslashes before a quote become 2n+1 followed by the quote, and trailing ones are doubled
    /// because the caller appends a closing quote; e.g. a\"b becomes a\\\"b and C:\dir\ becomes
    /// C:\dir\\. Null or empty input is returned as is and ends up as "".
    /// </summary>
    private static string escapeArgument(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        StringBuilder sb = new StringBuilder();
        int backslashes = 0;
        foreach (char c in value)
        {
            if (c == '\\')
            {
                backslashes++;
                continue;
            }

            if (c == '"')
            {
                sb.Append('\\', backslashes * 2 + 1);
            }
            else
            {
                // Backslashes before any other character are copied unchanged.
                sb.Append('\\', backslashes);
            }

            backslashes = 0;
            sb.Append(c);
        }

        sb.Append('\\', backslashes * 2);
        return sb.ToString();
    }

    private static void prepareIniFile(FileInfo tempIniFile, FileInfo phpScriptFilePath)
    {
        // Three substitutions are made on the template text: {IncludeFolderPath} becomes the
        // script's folder, every exact "auto_prepend_file = " gets the quoted path of
        // norvofen.local.prepend.php, and {PhpInterpreterBaseFolderPathUnconverted} becomes the
        // interpreter folder.
        FileInfo modelInterpreterIniFile = PhpInterpreterBaseFolder.CombineFile("php.norvofen-direct.ini");
        string text = modelInterpreterIniFile?.ReadAllText() ?? string.Empty;
        text = text.Replace("{IncludeFolderPath}", phpScriptFilePath.Directory?.FullName);
        text = text.Replace("auto_prepend_file = ", "auto_prepend_file = \"" + unconvertPath(PhpInterpreterBaseFolder.CombineFile("norvofen.local.prepend.php").FullName) + "\"");
        text = text.Replace("{PhpInterpreterBaseFolderPathUnconverted}", unconvertPath(PhpInterpreterBaseFolder.FullName));
        tempIniFile.Directory.CheckCreate();
        tempIniFile.WriteAllText(text);
    }

    private static string unconvertPath(string fullName)
    {
        // Strips trailing backslashes, e.g. "C:\php\" becomes "C:\php"; null stays null.
        return fullName?.TrimEnd('\\');
    }

    private static string callInterpreter(FileInfo phpInterpreterFilePath, FileInfo phpScriptFilePath, FileInfo originalPhpScriptFilePath, FileInfo phpIniFilePath, string arguments)
    {
        // The working directory is the script's folder, so PHP resolves relative paths from there.
        LogAndTraceHelper.LogInfo($"About to start PHP interpreter at „{phpInterpreterFilePath}“ with args „{arguments}“ in working directory „{phpScriptFilePath.Directory}“.");
        ProcessStartInfo processStartInfo = new ProcessStartInfo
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
        using Process process = new Process();
        process.StartInfo = processStartInfo;
        process.EnableRaisingEvents = true;
        StringBuilder outputBuilder = new StringBuilder();
        StringBuilder errorBuilder = new StringBuilder();
        // Standard output lines are collected for the result and logged as info, while standard
        // error lines are collected for the error message and logged as warnings; a null Data
        // marks the end of a stream.
        process.OutputDataReceived += delegate (object _, DataReceivedEventArgs e)
        {
            try
            {
                if (e.Data != null)
                {
                    outputBuilder?.AppendLine(e.Data);
                    LogAndTraceHelper.LogInfo(e.Data);
                }
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn("Error while reading StandardOutput: " + ex.Message);
            }
        };
        process.ErrorDataReceived += delegate (object _, DataReceivedEventArgs e)
        {
            try
            {
                if (e.Data != null)
                {
                    errorBuilder?.AppendLine(e.Data);
                    LogAndTraceHelper.LogWarn(e.Data);
                }
            }
            catch (Exception ex2)
            {
                LogAndTraceHelper.LogWarn("Error while reading StandardError: " + ex2.Message);
            }
        };
        // The asynchronous reads must begin after Start and before waiting, so that neither
        // redirected pipe can fill up and block the interpreter.
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        process.WaitForExit();
        process.WaitForExit(3000);
        string result = outputBuilder.ToString().Trim();
        string errorResult = errorBuilder.ToString().Trim();
        // Only negative exit codes throw; any other code returns the collected output, and the
        // exception carries the paths plus the script and ini contents in Data.
        if (process.ExitCode < 0)
        {
            ZpMainException exception = new ZpMainException($"Fehler {process.ExitCode} beim Ausführen des PHP-Skripts „{phpScriptFilePath}“: {errorResult.Trim()}")
            {
                Data =
                {
                    ["PHP interpreter file path"] = phpInterpreterFilePath.FullName,
                    ["PHP script file path"] = phpScriptFilePath.FullName,
                    ["PHP original script file path"] = originalPhpScriptFilePath.FullName,
                    ["PHP script content"] = phpScriptFilePath.ReadAllText(),
                    ["PHP original script content"] = originalPhpScriptFilePath.ReadAllText(),
                    ["PHP ini file content"] = phpIniFilePath.ReadAllText()
                }
            };
            throw exception;
        }
        return result;
    }

    public static bool WantExecute(string originalFilePath)
    {
        // Both conditions must hold: a .php extension and the persisted wantExecutePhpFiles value,
        // converted with true passed as fallback.
        return originalFilePath.EndsWithNoCase(".php") && ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("wantExecutePhpFiles"), true);
    }
}
