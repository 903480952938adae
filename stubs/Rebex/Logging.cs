// Stand-in for Rebex's communication logging: the log writer interface the clients write to, its
// levels, and a writer that appends lines to a file.
using System;
using System.IO;

namespace Rebex
{
    public enum LogLevel
    {
        Verbose = 0,
        Debug = 10,
        Info = 20,
        Error = 30,
        Off = 100,
    }

    /// <summary>
    /// Receives the clients' log lines. Area is "Command" for commands sent, "Response" for server
    /// replies and "Info" or "Error" for everything else.
    /// </summary>
    public interface ILogWriter
    {
        LogLevel Level { get; set; }

        void Write(LogLevel level, Type objectType, string area, string message);
    }

    public class FileLogWriter : ILogWriter
    {
        private readonly object _lock = new object();

        public FileLogWriter(string path, LogLevel level)
        {
            Path = path;
            Level = level;
        }

        public string Path { get; }

        public LogLevel Level { get; set; }

        public void Write(LogLevel level, Type objectType, string area, string message)
        {
            if (level < Level) return;

            lock (_lock)
            {
                File.AppendAllText(Path,
                    $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {objectType?.Name}({area}): {message}{Environment.NewLine}");
            }
        }
    }
}
