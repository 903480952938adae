/*
 * Adapts Microsoft.Extensions.Logging calls to the application's own log helper. IsEnabled ignores
 * the requested level and follows the global LogFileManager switch. Log builds the text with the
 * caller's formatter, adds a fixed tag, and forwards it with a translated log type. Scopes are not
 * supported, and the category name is stored but never written into the message.
 */
using Microsoft.Extensions.Logging;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Logging;

namespace NorvoFen.Main.MainMaui.MainWindow.Helper;

public sealed class MyOwnLogger : ILogger
{
    public MyOwnLogger(string categoryName)
    {
        CategoryName = categoryName;
    }

    public string CategoryName { get; }

    /// <summary>
    /// Returning null tells callers there is no scope to dispose, so scope state is simply dropped.
    /// </summary>
    public IDisposable? BeginScope<TState>(TState state)
    {
        return null;
    }

    public bool IsEnabled(LogLevel logLevel)
    {
        bool isLoggingActivated = LogFileManager.IsLoggingActivated;

        return isLoggingActivated;
    }

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception,
        Func<TState, Exception?, string> formatter)
    {
        var logType = translateLogLevel(logLevel);

        string msg = formatter(state, exception);

        // The tag is the same for every category; CategoryName does not appear in the output.
        string msgWithCategory = "[BlazorWebView] " + msg;

        LogAndTraceHelper.LogTyped(logType, exception, msgWithCategory);
    }

    private static Zeta.VoyagerLibrary.Core.Logging.LogType translateLogLevel(LogLevel logLevel)
    {
        // Trace, Information, None and unknown levels all become Debug, Debug becomes
        // DebugSpecial, and both Error and Critical become Error.
        var lt = logLevel switch
        {
            LogLevel.Trace => Zeta.VoyagerLibrary.Core.Logging.LogType.Debug,
            LogLevel.Debug => Zeta.VoyagerLibrary.Core.Logging.LogType.DebugSpecial,
            LogLevel.Information => Zeta.VoyagerLibrary.Core.Logging.LogType.Debug,
            LogLevel.Warning => Zeta.VoyagerLibrary.Core.Logging.LogType.Warning,
            LogLevel.Error => Zeta.VoyagerLibrary.Core.Logging.LogType.Error,
            LogLevel.Critical => Zeta.VoyagerLibrary.Core.Logging.LogType.Error,
            LogLevel.None => Zeta.VoyagerLibrary.Core.Logging.LogType.Debug,
            _ => Zeta.VoyagerLibrary.Core.Logging.LogType.Debug,
        };

        return lt;
    }
}
