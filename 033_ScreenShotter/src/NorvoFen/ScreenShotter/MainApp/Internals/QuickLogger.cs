/*
 * Writes timestamped log lines to a log file named after the entry executable, to any additional
 * files, and to console and trace output. Errors also go to the Windows Application event log. All
 * three public entry points funnel into one routine. The first non-empty message deletes the log
 * files that exist at that moment, so each process starts with fresh logs. Failures while writing
 * files are caught and reported through stderr, trace or the event log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using ZetaShortPaths;

namespace NorvoFen.ScreenShotter.MainApp.Internals;

public static class QuickLogger
{
    /// <summary>
    /// Cleared by the first non-empty message, so the delete-on-start step runs once per process.
    /// </summary>
    private static bool _firstLog = true;

    /// <summary>
    /// Extra files that receive every non-empty message. Null or empty entries are skipped, and
    /// missing folders are created when writing.
    /// </summary>
    public static string[] AdditionalLogFilePaths { private get; set; }

    private static string LogFilePath
    {
        get
        {
            // This is a bare file name, so it resolves against the current working directory;
            // C:\Tools\Shot.exe gives Shot.log. When no name results, the main log file is
            // skipped.
            return Path.GetFileName(Path.ChangeExtension(Assembly.GetEntryAssembly()?.Location, ".log")) ?? string.Empty;
        }
    }

    public static void Log(string text, params object[] args)
    {
        doLog(text, args, false, false);
    }

    public static void LogError(string text, params object[] args)
    {
        doLog(text, args, false, true);
    }

    /// <summary>
    /// Skips string.Format even when arguments are passed, so braces in the text, such as JSON, are
    /// written as they stand.
    /// </summary>
    public static void LogRaw(string text, params object[] args)
    {
        doLog(text, args, true, false);
    }

    private static void doLog(string text, object[] args, bool raw, bool error)
    {
        if (!string.IsNullOrEmpty(text))
        {
            checkResetFirstLog();
            string msg = $"[{Process.GetCurrentProcess().Id}: {DateTime.Now}, {Environment.UserDomainName}\\{Environment.UserName}] {(args.Any() && !raw ? string.Format(text, args) : text)}{Environment.NewLine}";
            var logFilePath = LogFilePath;
            if (!string.IsNullOrEmpty(logFilePath))
            {
                try
                {
                    ZspSimpleFileAccessProtector.Protect(() =>
                    {
                        File.AppendAllText(logFilePath, msg);
                    });
                }
                catch (Exception exception)
                {
                    // A failed append to the main log is reported to stderr and trace directly
                    // rather than through the logger again.
                    Console.Error.WriteLine(exception.ToString());
                    Trace.TraceError(exception.ToString());
                }
            }
            if (AdditionalLogFilePaths != null)
            {
                foreach (var additionalLogFilePath in AdditionalLogFilePaths)
                {
                    if (!string.IsNullOrEmpty(additionalLogFilePath))
                    {
                        try
                        {
                            var directoryPath = Path.GetDirectoryName(additionalLogFilePath);
                            if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
                                Directory.CreateDirectory(directoryPath);
                            ZspSimpleFileAccessProtector.Protect(() =>
                            {
                                File.AppendAllText(additionalLogFilePath, msg);
                            });
                        }
                        catch (Exception exception)
                        {
                            // Errors writing an additional file go straight to sysLogError, not
                            // back through doLog, so they cannot loop.
                            sysLogError(exception.ToString(), Array.Empty<object>(), raw);
                        }
                    }
                }
            }
        }
        // Runs for every call, including null or empty text, which becomes an empty console line.
        if (error)
            sysLogError(text, args, raw);
        else
            sysLogInfo(text, args, raw);
    }

    private static void sysLogInfo(string text, object[] args, bool raw)
    {
        try
        {
            text ??= string.Empty;
            text = args.Any() && !raw ? string.Format(text, args) : text;
            Console.Out.WriteLine(text);
            Trace.TraceInformation(text);
        }
        catch (Exception)
        {
            // Do not log to console or trace to avoid possible infinite error loops!
        }
    }

    private static void sysLogError(string text, object[] args, bool raw)
    {
        try
        {
            text ??= string.Empty;
            text = args.Any() && !raw ? string.Format(text, args) : text;
            Console.Error.WriteLine(text);
            Trace.TraceError(text);
            // Besides stderr and trace, writes an Error entry to the Windows Application event
            // log; any failure here is swallowed by the catch below.
            using var elog = new EventLog("Application");
            elog.Source = "Application";
            elog.WriteEntry(text, EventLogEntryType.Error, 101, 1);
        }
        catch (Exception)
        {
            // Do not log to console or trace to avoid possible infinite error loops!
        }
    }

    /// <summary>
    /// Deletes the main and additional log files present when the first message arrives. Additional
    /// paths assigned later are appended to, not cleared.
    /// </summary>
    private static void checkResetFirstLog()
    {
        if (!_firstLog)
            return;
        _firstLog = false;
        if (!string.IsNullOrEmpty(LogFilePath) && File.Exists(LogFilePath))
        {
            ZspSafeFileOperations.SafeDeleteFile(LogFilePath);
        }
        if (AdditionalLogFilePaths != null)
        {
            foreach (var additionalLogFilePath in AdditionalLogFilePaths)
            {
                if (!string.IsNullOrEmpty(additionalLogFilePath) && File.Exists(additionalLogFilePath))
                {
                    ZspSafeFileOperations.SafeDeleteFile(additionalLogFilePath);
                }
            }
        }
    }
}
