using System.Diagnostics;
using System.Reflection;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;

namespace NorvoFen.BaseImaging.Internal;

internal static class AppCaller
{
    /// <summary>
    /// The helper executable is expected next to the entry assembly; with no entry assembly the
    /// path starts from an empty location.
    /// </summary>
    private static FileInfo externalScalerExecutable
        => new FileInfo(Assembly.GetEntryAssembly()?.Location ?? string.Empty)
            .Directory.CombineFile("zpix.exe");

    /// <summary>
    /// Checks if external executable is there
    /// </summary>
    public static bool ExternalScalerExecutableExists
        => externalScalerExecutable.SafeExists();

    /// <summary>
    /// High level call with generating file path
    /// </summary>
    /// <param name="parameters"></param>
    /// <returns></returns>
    public static int HighLevelCall(params string[] parameters)
        => callExternalScaleApp(-1, externalScalerExecutable.FullName, parameters);

    /// <summary>
    /// Calls the external scaler application
    /// </summary>
    /// <param name="errorExitCode"></param>
    /// <param name="exeFilePath"></param>
    /// <param name="parameters"></param>
    /// <returns></returns>
    private static int callExternalScaleApp(int errorExitCode, string exeFilePath, params string[] parameters)
    {
        // Arguments are joined with spaces, so each parameter must already carry its own quoting.
        LogCentral.SafeLogInfo($"About to call app '{exeFilePath}' with parameters '{string.Join(" ", parameters)}'");

        var startInfo = new ProcessStartInfo
        {
            FileName = exeFilePath,
            WindowStyle = ProcessWindowStyle.Hidden,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            CreateNoWindow = true,
            Arguments = string.Join(" ", parameters),
            UseShellExecute = false,
        };

        using var process = new Process() { StartInfo = startInfo, EnableRaisingEvents = true, };
        process.Start();

        // Both streams are read to end before WaitForExit; waiting first could deadlock once the
        // child fills a pipe buffer. Stderr is read in the background while stdout is read.
        var errorTask = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        var error = errorTask.GetAwaiter().GetResult();

        LogCentral.SafeLogInfo(output);
        LogCentral.SafeLogInfo(error);

        process.WaitForExit();

        LogCentral.SafeLogInfo($"Exit code of '{process.ExitCode}' for call app '{exeFilePath}' with parameters '{string.Join(" ", parameters)}'");

        // HighLevelCall passes -1 as the error code, so only that exit code throws; output, error,
        // executable and parameters are attached in Data for logging.
        if (process.ExitCode == errorExitCode)
        {
            throw new Exception($"Unerwarteter Rückgabwert {process.ExitCode} beim Aufruf der externen App für Bildskalierung & Co.")
            {
                Data = { ["output"] = output, ["error"] = error, ["executable"] = exeFilePath, ["parameters"] = string.Join(" ", parameters) },
            };
        }

        return process.ExitCode;
    }
}
