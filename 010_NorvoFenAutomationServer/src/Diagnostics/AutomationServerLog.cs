/*
 * Appends timestamped, levelled lines to a single per-process log file. Initialize must run first
 * to pick the folder and fix the path, and every write before then is dropped. Appends share one
 * lock, and any failure while writing is swallowed, so logging never throws into its callers.
 */
using System.Text;
namespace NorvoFen.AutomationServer.Diagnostics;
internal static class AutomationServerLog {
  static readonly object SyncRoot = new();
  static string? _filePath;
  public static string FilePath => _filePath ?? string.Empty;
  public static void Initialize(string processName) {
    // Only the first call that sets a path takes effect; later calls keep the existing file.
    if (!string.IsNullOrWhiteSpace(_filePath)) {
      return;
    }
    var folder = Environment.GetEnvironmentVariable("ZP_AUTOMATION_LOG_FOLDER")
      ?? Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "NorvoFen",
        "AutomationServer",
        "Logs");
    Directory.CreateDirectory(folder);
    // The process name, the UTC second and the PID keep the files of concurrent or restarted
    // processes apart.
    var fileName = $"{processName}-{DateTime.UtcNow:yyyyMMdd-HHmmss}-{Environment.ProcessId}.log";
    _filePath = Path.Combine(folder, fileName);
    Write("INFO", $"Log started. Process={processName}; PID={Environment.ProcessId}; BaseDirectory={AppContext.BaseDirectory}; Executable={Environment.ProcessPath}");
  }
  public static void Info(string message) => Write("INFO", message);
  public static void Warning(string message, Exception? exception = null) => Write("WARN", message, exception);
  public static void Error(string message, Exception? exception = null) => Write("ERROR", message, exception);
  static void Write(string level, string message, Exception? exception = null) {
    // Read once, so the check and the append use the same path.
    var path = _filePath;
    if (string.IsNullOrWhiteSpace(path)) {
      return;
    }
    try {
      var builder = new StringBuilder()
        .Append(DateTimeOffset.Now.ToString("O"))
        .Append(' ')
        .Append(level)
        .Append(' ')
        .AppendLine(message);
      if (exception is not null) {
        builder.AppendLine(exception.ToString());
      }
      lock (SyncRoot) {
        File.AppendAllText(path, builder.ToString(), Encoding.UTF8);
      }
    } catch {
    }
  }
}
