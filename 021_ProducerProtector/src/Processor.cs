/*
 * Starts producer.exe, which sits next to this program's assembly, under Sysinternals ProcDump.
 * DoProcess first makes sure a ProcDump copy less than 180 days old is in the local application
 * data folder, downloading it if needed. It then starts ProcDump with arguments from an optional
 * procdump-args.txt file or a built-in default, waits for it to exit and returns its exit code.
 * Failures are logged through QuickLogger and rethrown for MainForm to show; cancellation makes
 * the run return -1.
 */
namespace ProducerProtector;

using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Processes the downloading and running of ProcDump with the Ralvenor Producer executable.
/// </summary>
internal static class Processor
{
    /// <summary>
    /// Fixed download source; each download overwrites the cached procdump64.exe.
    /// </summary>
    private const string procDumpDownloadUrl = "https://live.sysinternals.com/procdump64.exe";
    /// <summary>
    /// Replaced by the full producer.exe path, both in the default arguments and in text read from
    /// the arguments file.
    /// </summary>
    private const string exeFilePathPlaceholder = "${ProducerExecutableFilePath}";

    /// <summary>
    /// Both paths sit beside the executing assembly; if its location has no directory part,
    /// Path.Combine with an empty string leaves a bare file name resolved against the current
    /// directory.
    /// </summary>
    private static string alternativeProcDumpArgumentsFilePath =>
        Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, "procdump-args.txt");

    private static string producerExeFilePath =>
        Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, "producer.exe");

    private static string procDumpDownloadFolderPath =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NorvoFen16ProcDump");


    /// <summary>
    /// Starts processing downloading/running things.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The exit code to use for the main form.</returns>
    public static async Task<int> DoProcess(CancellationToken cancellationToken)
    {
        QuickLogger.Log("Starting to process.");

        // The download step must finish first, because the start step throws when the cached
        // ProcDump file is missing.
        await CheckDownloadSysInternalsProcDump(cancellationToken);
        var result = await CheckStartProducerExeThroughProcDump(cancellationToken);

        QuickLogger.Log($"Finished processing. Returning {result}.");

        return result;
    }

    /// <summary>
    /// Downloads the Microsoft Sysinternals ProcDump executable if not present or outdated.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task.</returns>
    private static async Task CheckDownloadSysInternalsProcDump(CancellationToken cancellationToken)
    {
        Directory.CreateDirectory(procDumpDownloadFolderPath);
        var procDumpExeFilePath = Path.Combine(procDumpDownloadFolderPath, "procdump64.exe");

        var downloadIt = true;

        if (File.Exists(procDumpExeFilePath))
        {
            // Age is measured from the file's last write time, which each download resets: a copy
            // written 100 days ago is reused, and one written 200 days ago is downloaded again.
            if (DateTime.Now - File.GetLastWriteTime(procDumpExeFilePath) < TimeSpan.FromDays(180))
            {
                downloadIt = false;
                QuickLogger.Log($"ProcDump exists at '{procDumpExeFilePath}' and is recent.");
            }
            else
            {
                QuickLogger.Log($"ProcDump exists at '{procDumpExeFilePath}' but is too old. Redownloading.");
            }
        }
        else
        {
            QuickLogger.Log($"ProcDump not found at '{procDumpExeFilePath}'. Downloading from '{procDumpDownloadUrl}'.");
        }

        if (downloadIt)
        {
            // The whole file is read into memory and then written in one step, replacing any older
            // copy.
            using var httpClient = new HttpClient();

            try
            {
                var response = await httpClient.GetAsync(procDumpDownloadUrl, cancellationToken);
                QuickLogger.Log("Starting download.");
                _ = response.EnsureSuccessStatusCode();

                var bytes = await response.Content.ReadAsByteArrayAsync(cancellationToken);
                QuickLogger.Log($"Downloaded {bytes.Length:N0} bytes.");

                await File.WriteAllBytesAsync(procDumpExeFilePath, bytes, cancellationToken);
                QuickLogger.Log("ProcDump downloaded successfully.");
            }
            catch (Exception x)
            {
                QuickLogger.Log($"Error downloading ProcDump: {x.Message}");

                // Rethrowing means a failed download stops the run even when an older ProcDump
                // copy is still on disk.
                throw;
            }
        }
    }

    /// <summary>
    /// Starts the Ralvenor Producer executable through ProcDump.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The process exit code returned by Ralvenor Producer.</returns>
    /// <exception cref="Exception">Thrown when ProcDump executable is not found or fails to start.</exception>
    private static async Task<int> CheckStartProducerExeThroughProcDump(CancellationToken cancellationToken)
    {
        // Same path that CheckDownloadSysInternalsProcDump writes to; both files are checked up
        // front so the error message names the missing path.
        var procDumpPath = Path.Combine(procDumpDownloadFolderPath, "procdump64.exe");
        if (!File.Exists(procDumpPath))
        {
            QuickLogger.Log($"ProcDump executable at '{procDumpPath}' not found.");

            throw new Exception($"ProcDump executable at '{procDumpPath}' not found.");
        }

        if (!File.Exists(producerExeFilePath))
        {
            QuickLogger.Log($"Ralvenor Producer executable at '{producerExeFilePath}' not found.");

            throw new Exception($"Ralvenor Producer executable at '{producerExeFilePath}' not found.");
        }

        // In the default, the placeholder is quoted so paths containing spaces stay one argument
        // after the replacement below.
        var procDumpArguments = checkGetArguments("-accepteula -e -x NUL \"${ProducerExecutableFilePath}\"");

        // Replacement runs after the file lookup, so a custom arguments file can use the same
        // placeholder; if the file leaves it out, no path is inserted.
        procDumpArguments = procDumpArguments.Replace(exeFilePathPlaceholder, producerExeFilePath);
        QuickLogger.Log($"Starting ProcDump with file path: {procDumpPath}");
        QuickLogger.Log($"Starting ProcDump with arguments: {procDumpArguments}");

        // UseShellExecute false with CreateNoWindow starts ProcDump directly without a console
        // window.
        var startInfo = new ProcessStartInfo
        {
            FileName = procDumpPath,
            Arguments = procDumpArguments,
            CreateNoWindow = true,
            UseShellExecute = false,
        };

        try
        {
            // An already cancelled token means the form is closing, so ProcDump is not started and
            // -1 is returned.
            if (cancellationToken.IsCancellationRequested)
            {
                QuickLogger.Log("Cancellation requested before starting ProcDump.");

                return -1;
            }

            using var process = Process.Start(startInfo);
            if (process is null)
            {
                QuickLogger.Log($"Failed to start ProcDump at '{procDumpPath}'.");

                throw new Exception($"Failed to start ProcDump at '{procDumpPath}'.");
            }

            QuickLogger.Log("ProcDump started, waiting for exit...");

            var p1 = process;
            // WaitForExit blocks, so it runs on a pool thread; the token only decides whether that
            // task starts, and if it is already cancelled the await throws
            // OperationCanceledException, which the catch below logs and rethrows.
            await Task.Run(p1.WaitForExit, cancellationToken);

            // Checked after the wait returns; if killing fails, the error is only logged and the
            // run still returns -1.
            if (cancellationToken.IsCancellationRequested)
            {
                QuickLogger.Log("Cancellation requested while waiting for ProcDump exit.");
                try
                {
                    process.Kill();
                    QuickLogger.Log("ProcDump was killed due to cancellation.");
                }
                catch (Exception x)
                {
                    QuickLogger.Log($"Failed to kill ProcDump: {x.Message}");
                }

                return -1;
            }

            QuickLogger.Log($"ProcDump exited with code {process.ExitCode}.");

            // A negative exit code becomes an exception carrying the code, which MainForm shows
            // and turns into exit code -1; zero and positive codes are returned unchanged as the
            // program's exit code.
            if (process.ExitCode < 0)
            {
                throw new Exception($"Ralvenor-Producer-Prozess wurde mit dem unerwarteten Ergebniscode {process.ExitCode} beendet.");
            }

            return process.ExitCode;
        }
        catch (Exception x)
        {
            // Every failure in this block, including the exceptions thrown above, is logged here
            // and rethrown unchanged.
            QuickLogger.Log($"Error starting ProcDump: {x.Message}");

            throw;
        }
    }

    /// <summary>
    /// Returns the trimmed text of procdump-args.txt when that file exists and is not blank; a
    /// missing, empty or whitespace-only file falls back to the given default.
    /// </summary>
    private static string checkGetArguments(string fallbackArgs)
    {
        if (!string.IsNullOrEmpty(alternativeProcDumpArgumentsFilePath) && File.Exists(alternativeProcDumpArgumentsFilePath))
        {
            QuickLogger.Log($"Trying to read procdump arguments from '{alternativeProcDumpArgumentsFilePath}'.");
            var args = File.ReadAllText(alternativeProcDumpArgumentsFilePath).Trim();

            if (!string.IsNullOrEmpty(args))
            {
                QuickLogger.Log($"Using procdump arguments from '{alternativeProcDumpArgumentsFilePath}': {args}");
                return args;
            }
            else
            {
                QuickLogger.Log($"Empty procdump arguments file at '{alternativeProcDumpArgumentsFilePath}'.");
            }
        }
        else
        {
            QuickLogger.Log($"No procdump arguments file found at '{alternativeProcDumpArgumentsFilePath}'.");
        }

        return fallbackArgs;
    }
}
