using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

namespace IxdeRix
{
    /// <summary>
    /// <para>Offers very simple and very low-level logging facilities.</para>
    /// </summary>
    internal static class QuickLogger
    {
        [AllowNull]
        [MaybeNull]
        private static string _logFilePath;
        [AllowNull]
        [MaybeNull]
        private static string _secondaryLogFilePath;

        /// <summary>
        /// Lazily resolved once: the executable's path with a .log extension, e.g.
        /// C:\App\IxdeRix.dll gives C:\App\IxdeRix.log. Its directory is created if missing.
        /// </summary>
        private static string logFilePath
        {
            get
            {
                if (_logFilePath == null)
                {
                    string logFilePath
                        = Path.ChangeExtension(Assembly.GetExecutingAssembly()?.Location, ".log");
                    string? logDirectoryPath = Path.GetDirectoryName(logFilePath);
                    if (logDirectoryPath != null)
                    {
                        Directory.CreateDirectory(logDirectoryPath);
                    }
                    _logFilePath = logFilePath;
                }
                return _logFilePath;
            }
        }
        /// <summary>
        /// The same file name placed in the user's temp directory, which keeps a copy of the log
        /// when the first location cannot be written.
        /// </summary>
        private static string secondaryLogFilePath
        {
            get
            {
                if (_secondaryLogFilePath == null)
                {
                    string secondaryLogFilePathFileName
                        = Path.GetFileName(Path.ChangeExtension(Assembly.GetExecutingAssembly()?.Location, ".log"));
                    string secondaryLogFilePathDirectory
                        = Path.GetTempPath();
                    Directory.CreateDirectory(secondaryLogFilePathDirectory);
                    _secondaryLogFilePath = Path.Combine(secondaryLogFilePathDirectory, secondaryLogFilePathFileName);
                }
                return _secondaryLogFilePath;
            }
        }

        /// <summary>
        /// Empty text writes nothing. text is a composite format string, so literal braces in it
        /// must be doubled unless args supply them.
        /// </summary>
        public static void Log(string text, params object[] args)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string logEntry = string.Format(
                    "[{0}, {1}\\{2}] {3}" + Environment.NewLine,
                    DateTime.Now,
                    Environment.UserDomainName,
                    Environment.UserName,
                    string.Format(text, args)
                );
                // Each write has its own try, so a failure on the first file does not skip the
                // second. Logging errors never reach the caller.
                try
                {
                    File.AppendAllText(logFilePath, logEntry);
                }
                catch (Exception)
                {
                    // whatever
                }
                try
                {
                    File.AppendAllText(secondaryLogFilePath, logEntry);
                }
                catch (Exception)
                {
                    // whatever
                }
            }
        }
    }
}
