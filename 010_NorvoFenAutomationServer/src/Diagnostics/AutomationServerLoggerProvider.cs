/*
 * Bridges the Microsoft.Extensions.Logging pipeline into the static file log. Each logger prefixes
 * messages with its category and forwards them. Scopes are accepted but ignored through one shared
 * no-op object.
 */
using Microsoft.Extensions.Logging;
namespace NorvoFen.AutomationServer.Diagnostics;
internal sealed class AutomationServerLoggerProvider : ILoggerProvider {
  public ILogger CreateLogger(string categoryName) => new AutomationServerLogger(categoryName);
  public void Dispose() {
  }
}
internal sealed class AutomationServerLogger : ILogger {
  readonly string _categoryName;
  public AutomationServerLogger(string categoryName) {
    _categoryName = categoryName;
  }
  public IDisposable BeginScope<TState>(TState state) where TState : notnull => AutomationServerNullScope.Instance;
  /// <summary>
  /// Information, Debug and Trace are dropped, so only Warning and above reach the file.
  /// </summary>
  public bool IsEnabled(LogLevel logLevel) => logLevel >= LogLevel.Warning;
  public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter) {
    if (!IsEnabled(logLevel)) {
      return;
    }
    var message = $"{_categoryName}: {formatter(state, exception)}";
    // Error and Critical are written as ERROR, and Warning as WARN.
    if (logLevel >= LogLevel.Error) {
      AutomationServerLog.Error(message, exception);
    } else {
      AutomationServerLog.Warning(message, exception);
    }
  }
}
internal sealed class AutomationServerNullScope : IDisposable {
  AutomationServerNullScope() {
  }
  public static readonly AutomationServerNullScope Instance = new();
  public void Dispose() {
  }
}
