using System;
using System.Diagnostics;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// The programs' logging entry: writes to the central log (log4net files as configured) and to
    /// the trace. Logging never throws. The methods also serve as extensions, so that a message or
    /// an exception can log itself ("...".LogInfo(), ex.LogError()).
    /// </summary>
    public static class LogAndTraceHelper
    {
        public static void LogDebug(this string message)
        {
            safeDebug(message);
            trace(@"DEBUG", null, message);
        }

        public static void LogInfo(this string message)
        {
            LogCentral.SafeLogInfo(message);
            trace(@"INFO", null, message);
        }

        public static void LogInfo(this Exception exception, string message)
        {
            LogCentral.SafeLogInfo(combine(exception, message));
            trace(@"INFO", exception, message);
        }

        public static void LogWarn(this string message)
        {
            LogCentral.SafeLogWarn(message);
            trace(@"WARN", null, message);
        }

        public static void LogWarn(this Exception exception, string message = null)
        {
            LogCentral.SafeLogWarn(exception, message);
            trace(@"WARN", exception, message);
        }

        public static void LogError(this string message)
        {
            LogCentral.SafeLogError(message);
            trace(@"ERROR", null, message);
        }

        public static void LogError(this Exception exception)
        {
            LogCentral.SafeLogError(exception);
            trace(@"ERROR", exception, null);
        }

        public static void LogError(this Exception exception, string message)
        {
            LogCentral.SafeLogError(exception, message);
            trace(@"ERROR", exception, message);
        }

        /// <summary>
        /// Logs with the level the type names; a message without exception is logged as such.
        /// </summary>
        public static void LogTyped(LogType type, Exception exception, string message)
        {
            switch (type)
            {
                case LogType.Warning:
                    if (exception == null) LogWarn(message);
                    else LogWarn(exception, message);
                    break;
                case LogType.Error:
                    if (exception == null) LogError(message);
                    else LogError(exception, message);
                    break;
                case LogType.Debug:
                case LogType.DebugSpecial:
                case LogType.XDebug:
                    LogDebug(exception == null ? message : combine(exception, message));
                    break;
                default:
                    if (exception == null) LogInfo(message);
                    else LogInfo(exception, message);
                    break;
            }
        }

        private static string combine(Exception exception, string message)
        {
            if (exception == null) return message;
            return string.IsNullOrEmpty(message)
                ? exception.ToString()
                : message + Environment.NewLine + exception;
        }

        private static void safeDebug(string message)
        {
            try
            {
                LogCentral.Current.LogDebug(message ?? string.Empty);
            }
            catch (Exception x)
            {
                Trace.WriteLine($"Logging failed: {x.Message}");
            }
        }

        /// <summary>
        /// The central log writes to the trace itself while it has no configuration.
        /// </summary>
        private static void trace(string level, Exception? exception, string? message)
        {
            try
            {
                if (!LogCentral.IsConfigured) return;

                Trace.WriteLine($"{level} - {message ?? exception?.Message}{(exception == null ? string.Empty : Environment.NewLine + exception)}");
            }
            catch (Exception x)
            {
                Trace.WriteLine($"Logging failed: {x.Message}");
            }
        }
    }
}
