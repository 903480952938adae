/*
 * Writes timestamped lines, tagged with the Windows domain and user, to a log file beside the
 * assembly, and echoes each message to Trace and the console. The first Log call in a process
 * deletes the existing file, so each log holds a single run.
 */
namespace ProducerProtector;

using System.Diagnostics.CodeAnalysis;
using System.IO;
using System;
using System.Diagnostics;
using System.Reflection;

internal static class QuickLogger
{
    /// <summary>
    /// The attributes let the field be declared non-nullable while it stays null until logFilePath
    /// fills it.
    /// </summary>
    [AllowNull]
    [MaybeNull]
    private static string _logFilePath;

    private static bool _didClear;

    private static string logFilePath
    {
        get
        {
            // Computed once as the assembly path with its extension changed to .log; the folder is
            // created if it is absent.
            if (_logFilePath is null)
            {
                var logFilePath = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".log");
                var logFolderPath = Path.GetDirectoryName(logFilePath);
                if (logFolderPath is not null)
                    Directory.CreateDirectory(logFolderPath);

                _logFilePath = logFilePath;
            }

            return _logFilePath;
        }
    }

    private static void checkClear()
    {
        // Deletion runs only once per process; if it fails, the error is reported and later lines
        // are appended to the old file.
        if (_didClear) return;

        _didClear = true;

        try
        {
            if (File.Exists(logFilePath))
                File.Delete(logFilePath);
        }
        catch (Exception x)
        {
            Trace.TraceInformation(x.Message);
            Trace.TraceInformation(x.ToString());
            Console.WriteLine(x.Message);
            Console.WriteLine(x.ToString());
        }
    }

    public static void Log(string text)
    {
        checkClear();

        // Null or empty text skips the file but still goes to Trace and the console; write errors
        // are reported there and never thrown, so logging cannot stop processing.
        if (!string.IsNullOrEmpty(text))
            try
            {
                var line = $"[{DateTime.Now}, {Environment.UserDomainName}\\{Environment.UserName}] {text}{Environment.NewLine}";
                File.AppendAllText(logFilePath, line);
            }
            catch (Exception x)
            {
                Trace.TraceInformation(x.Message);
                Trace.TraceInformation(x.ToString());
                Console.WriteLine(x.Message);
                Console.WriteLine(x.ToString());
            }

        Trace.TraceInformation(text);
        Console.WriteLine(text);
    }
}
