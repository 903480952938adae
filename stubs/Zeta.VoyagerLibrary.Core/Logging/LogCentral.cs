// Stand-in for Zeta.VoyagerLibrary.Core.Logging.LogCentral of the maker's library (written from its
// callers): the central logger. On first use it asks the FindConfigurationFilePath handlers for a
// log4net configuration file, expands the path macros in it and hands the logging on to log4net
// (real log files as the configuration says). Without a configuration it writes to the trace, or to
// standard error where a handler asks for the fallback console logger.
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository;
using log4net.Repository.Hierarchy;

namespace Zeta.VoyagerLibrary.Core.Logging;

/// <summary>
/// What a FindConfigurationFilePath handler answers.
/// </summary>
public sealed class LogCentralFindConfigurationFilePathResult
{
    public string? LogFileConfigurationPath { get; set; }

    public bool FinishSearchingEvenIfConfigurationFileDoesNotExists { get; set; }

    public bool WantFallbackConsoleLogger { get; set; }
}

/// <summary>
/// Kind of a log message.
/// </summary>
public enum LogType
{
    Message,
    Debug,
    DebugSpecial,
    XDebug,
    Warning,
    Error,
}

public delegate LogCentralFindConfigurationFilePathResult? LogCentralFindConfigurationFilePathEventHandler(object? sender);

public sealed class LogCentral
{
    private const string RepositoryName = @"Zeta.VoyagerLibrary.LogCentral";
    private const string DefaultLoggerName = @"LogCentral";

    private static readonly object _typeLock = new();
    private static ILoggerRepository? _repository;
    private static bool _configured;
    private static bool _haveAppenders;
    private static LogCentral? _current;
    private readonly Dictionary<string, LogCentral> _named = new(StringComparer.OrdinalIgnoreCase);
    private readonly string _name;

    private LogCentral(string name)
    {
        _name = name;
    }

    /// <summary>
    /// Asked once, on the first log call, for the log4net configuration file to use.
    /// </summary>
    public static event LogCentralFindConfigurationFilePathEventHandler? FindConfigurationFilePath;

    public static LogCentral Current
    {
        get
        {
            lock (_typeLock)
            {
                return _current ??= new LogCentral(DefaultLoggerName);
            }
        }
    }

    /// <summary>
    /// A logger of the given name, writing to the same configuration.
    /// </summary>
    public LogCentral this[string name]
    {
        get
        {
            lock (_named)
            {
                if (!_named.TryGetValue(name, out var logger)) _named[name] = logger = new LogCentral(name);
                return logger;
            }
        }
    }

    /// <summary>
    /// True when logging writes to appenders of a configuration (file or console).
    /// </summary>
    public static bool IsConfigured
    {
        get
        {
            ensureConfigured();
            return _haveAppenders;
        }
    }

    /// <summary>
    /// The path of the log file the configuration writes to; null before logging is configured to
    /// a file.
    /// </summary>
    public static string? LogFilePath
    {
        get
        {
            ensureConfigured();
            return _repository?.GetAppenders().OfType<FileAppender>().Select(a => a.File).FirstOrDefault();
        }
    }

    public void Debug(string message, params object?[] args) => write(LogLevel.Debug, null, message, args);

    public void Info(string message, params object?[] args) => write(LogLevel.Info, null, message, args);

    public void Warn(string message, params object?[] args) => write(LogLevel.Warn, null, message, args);

    public void Warn(Exception? exception, string message, params object?[] args) => write(LogLevel.Warn, exception, message, args);

    public void Error(string message, params object?[] args) => write(LogLevel.Error, null, message, args);

    public void Error(Exception? exception) => write(LogLevel.Error, exception, exception?.Message ?? string.Empty, null);

    public void Error(Exception? exception, string message, params object?[] args) => write(LogLevel.Error, exception, message, args);

    public void LogDebug(string message) => Debug(message);

    public void LogInfo(string message) => Info(message);

    public void LogWarn(string message) => Warn(message);

    public void LogError(string message) => Error(message);

    public void LogError(Exception exception) => Error(exception);

    public void LogError(Exception exception, string message) => Error(exception, message);

    /// <summary>
    /// Writes out whatever the appenders still buffer.
    /// </summary>
    public void Flush()
    {
        if (_repository is IFlushable flushable) flushable.Flush(5000);
    }

    public static void SafeLogInfo(string? message) => safe(() => Current.Info(message ?? string.Empty));

    public static void SafeLogInfo(string message, params object?[] args) => safe(() => Current.Info(message, args));

    public static void SafeLogWarn(string? message) => safe(() => Current.Warn(message ?? string.Empty));

    public static void SafeLogWarn(Exception? exception, string? message = null) => safe(() => Current.Warn(exception, message ?? exception?.Message ?? string.Empty));

    public static void SafeLogError(string? message) => safe(() => Current.Error(message ?? string.Empty));

    public static void SafeLogError(Exception? exception) => safe(() => Current.Error(exception));

    public static void SafeLogError(Exception? exception, string? message) => safe(() => Current.Error(exception, message ?? exception?.Message ?? string.Empty));

    /// <summary>
    /// Replaces the macros of a file path: ${Environment.NAME} (a property of System.Environment),
    /// ${SpecialFolder.NAME}, ${basedir} (the program's folder), ${CurrentUserStorageBaseFolderPath}
    /// (the program's folder below the user's documents), ${NAME} of an environment variable and
    /// %NAME% of an environment variable. Unknown macros stay as they are.
    /// </summary>
    public static string? ExpandFilePathMacros(string? path)
    {
        if (string.IsNullOrEmpty(path)) return path;

        var result = Regex.Replace(path, @"\$\{([^}]+)\}", m => expandMacro(m.Groups[1].Value) ?? m.Value);
        return Environment.ExpandEnvironmentVariables(result);
    }

    private static string? expandMacro(string name)
    {
        if (name.StartsWith(@"Environment.", StringComparison.OrdinalIgnoreCase))
        {
            var property = typeof(Environment).GetProperty(name.Substring(12), BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return property?.GetValue(null)?.ToString();
        }

        if (name.StartsWith(@"SpecialFolder.", StringComparison.OrdinalIgnoreCase))
        {
            return Enum.TryParse<Environment.SpecialFolder>(name.Substring(14), true, out var folder) ? Environment.GetFolderPath(folder) : null;
        }

        if (string.Equals(name, @"basedir", StringComparison.OrdinalIgnoreCase))
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }

        if (string.Equals(name, @"CurrentUserStorageBaseFolderPath", StringComparison.OrdinalIgnoreCase))
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), productName());
        }

        return Environment.GetEnvironmentVariable(name);
    }

    private static string productName()
    {
        var assembly = Assembly.GetEntryAssembly();
        return assembly?.GetCustomAttribute<AssemblyProductAttribute>()?.Product
               ?? assembly?.GetName().Name
               ?? @"Zeta";
    }

    private enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
    }

    private void write(LogLevel level, Exception? exception, string message, object?[]? args)
    {
        var text = args is { Length: > 0 } ? string.Format(message, args) : message;
        if (level == LogLevel.Error && exception != null) text = LoggingInformation.AppendMoreInformation(text);

        ensureConfigured();
        if (_haveAppenders)
        {
            var log = LogManager.GetLogger(RepositoryName, _name);
            switch (level)
            {
                case LogLevel.Debug: log.Debug(text, exception); break;
                case LogLevel.Info: log.Info(text, exception); break;
                case LogLevel.Warn: log.Warn(text, exception); break;
                default: log.Error(text, exception); break;
            }
        }
        else
        {
            Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss,fff} {level.ToString().ToUpperInvariant(),-5} - {text}{(exception == null ? string.Empty : Environment.NewLine + exception)}");
        }
    }

    private static void safe(Action action)
    {
        try
        {
            action();
        }
        catch (Exception x)
        {
            Trace.WriteLine($"Logging failed: {x.Message}");
        }
    }

    /// <summary>
    /// Asks the handlers, in order of registration, for a configuration file. The first existing
    /// file wins; a handler that says so ends the search even without a file.
    /// </summary>
    private static void ensureConfigured()
    {
        lock (_typeLock)
        {
            if (_configured) return;
            _configured = true;

            _repository = LogManager.CreateRepository(RepositoryName);

            var wantConsole = false;
            foreach (var handler in FindConfigurationFilePath?.GetInvocationList().Cast<LogCentralFindConfigurationFilePathEventHandler>() ?? [])
            {
                var result = handler(null);
                if (result == null) continue;

                var filePath = ExpandFilePathMacros(result.LogFileConfigurationPath);
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    configureFromFile(filePath!);
                    return;
                }

                if (result.FinishSearchingEvenIfConfigurationFileDoesNotExists)
                {
                    wantConsole = result.WantFallbackConsoleLogger;
                    break;
                }
            }

            if (wantConsole)
            {
                var layout = new PatternLayout(@"%date [%thread] %-5level - %message%newline");
                layout.ActivateOptions();
                var appender = new ConsoleAppender { Layout = layout, Target = ConsoleAppender.ConsoleError };
                appender.ActivateOptions();
                log4net.Config.BasicConfigurator.Configure(_repository, appender);
                _haveAppenders = true;
            }
        }
    }

    private static void configureFromFile(string filePath)
    {
        var document = new XmlDocument();
        document.Load(filePath);

        var element = (XmlElement?)document.SelectSingleNode(@"/configuration/log4net") ?? document.DocumentElement;
        if (element == null) return;

        // The file names in the configuration may carry the same macros as the callers' paths.
        foreach (XmlAttribute attribute in element.SelectNodes(@".//param[@name='File']/@value | .//file/@value")!)
        {
            attribute.Value = ExpandFilePathMacros(attribute.Value) ?? string.Empty;
        }

        log4net.Config.XmlConfigurator.Configure(_repository!, element);
        _haveAppenders = _repository!.GetAppenders().Length > 0;
    }
}

public static class LogCentralStringExtensions
{
    /// <summary>
    /// LogCentral.ExpandFilePathMacros for a text.
    /// </summary>
    public static string? ExpandFilePathMacros(this string? path) => LogCentral.ExpandFilePathMacros(path);
}
