namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// Where a build or publish run writes its log: the background log window of the main program,
    /// the taskbar buddy's and scheduler's log files, the automation server's result.
    /// </summary>
    public interface ILogTarget
    {
        void Log(string text);

        void Log(LogLevel level, string text);

        void LogWarning(string text);

        void LogWarning(LogLevel level, string text);

        void LogError(string text);

        void LogError(LogLevel level, string text);

        /// <summary>
        /// Writes what was logged so far to the log file of the target.
        /// </summary>
        void WriteLogToFile();

        /// <summary>
        /// The message logged before the current one at that level, null when none is kept.
        /// </summary>
        string GetPrevLogMessage(LogLevel level);

        /// <summary>
        /// Whether long lines are wrapped in the log display.
        /// </summary>
        bool AutoBreak { set; }
    }
}
