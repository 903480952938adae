// Stand-in for Zeta.VoyagerLibrary.Core.Logging.LoggingInformation of the maker's library (written
// from its callers): lets the program add information about its state (version, licence, open
// project, ...) to each error that LogCentral logs with an exception.
namespace Zeta.VoyagerLibrary.Core.Logging;

public sealed class LoggingInformationNeedMoreInfoEventArgs : EventArgs
{
    /// <summary>
    /// Set by the handler: the text added below the error.
    /// </summary>
    public string? MoreInformation { get; set; }
}

public static class LoggingInformation
{
    [ThreadStatic] private static bool _inHandler;

    /// <summary>The head of a support report: machine, process, runtime and time, then the program's information.</summary>
    public static string All => AppendMoreInformation(string.Join(Environment.NewLine,
        $"Time: {DateTime.Now:yyyy-MM-dd HH:mm:ss zzz}",
        $"Machine: {Environment.MachineName}",
        $"User: {Environment.UserName}",
        $"OS: {Environment.OSVersion.VersionString}",
        $"Runtime: {Environment.Version}",
        $"Process: {System.Diagnostics.Process.GetCurrentProcess().Id} ({(Environment.Is64BitProcess ? "64" : "32")} bit), {Environment.ProcessorCount} processors",
        $"Log file: {LogCentral.LogFilePath}"));

    /// <summary>
    /// Raised when an error with an exception is logged.
    /// </summary>
    public static event EventHandler<LoggingInformationNeedMoreInfoEventArgs>? NeedMoreInfo;

    /// <summary>
    /// The text with the handlers' information below it; the text alone when there is none or a
    /// handler fails (an error logged while a handler runs gets none, so that it cannot recurse).
    /// </summary>
    internal static string AppendMoreInformation(string text)
    {
        var handler = NeedMoreInfo;
        if (handler == null || _inHandler) return text;

        _inHandler = true;
        try
        {
            var args = new LoggingInformationNeedMoreInfoEventArgs();
            handler(null, args);
            return string.IsNullOrEmpty(args.MoreInformation)
                ? text
                : text + Environment.NewLine + Environment.NewLine + args.MoreInformation;
        }
        catch (Exception)
        {
            return text;
        }
        finally
        {
            _inHandler = false;
        }
    }
}
