using System;
using System.Diagnostics;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// The programs' logging entry: writes to the central log (log4net files as configured) and to
    /// the trace. Logging never throws.
    /// </summary>
    public static class LogAndTraceHelper
    {
        public static void LogInfo(string message)
        {
            LogCentral.SafeLogInfo(message);
            trace(@"INFO", null, message);
        }

        public static void LogError(Exception exception, string message)
        {
            LogCentral.SafeLogError(exception, message);
            trace(@"ERROR", exception, message);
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
