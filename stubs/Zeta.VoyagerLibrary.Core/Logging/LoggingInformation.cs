// Stand-in for Zeta.VoyagerLibrary.Core.Logging.LoggingInformation of the maker's library (written
// from its callers): the text that heads a support report of the log files (machine, process,
// runtime, time), followed by what the program adds through NeedMoreInfo (licence, version, project).
using System.Text;

namespace Zeta.VoyagerLibrary.Core.Logging;

public static class LoggingInformation
{
    /// <summary>Asks the program for its part of the information (set <see cref="LoggingInformationNeedMoreInfoEventArgs.MoreInformation"/>).</summary>
    public static event EventHandler<LoggingInformationNeedMoreInfoEventArgs>? NeedMoreInfo;

    /// <summary>The general information, then each handler's part; a failing handler adds its error instead.</summary>
    public static string All
    {
        get
        {
            var text = new StringBuilder();
            text.AppendLine($"Time: {DateTime.Now:yyyy-MM-dd HH:mm:ss zzz}");
            text.AppendLine($"Machine: {Environment.MachineName}");
            text.AppendLine($"User: {Environment.UserName}");
            text.AppendLine($"OS: {Environment.OSVersion.VersionString}");
            text.AppendLine($"Runtime: {Environment.Version}");
            text.AppendLine($"Process: {System.Diagnostics.Process.GetCurrentProcess().Id} ({(Environment.Is64BitProcess ? "64" : "32")} bit), {Environment.ProcessorCount} processors");
            text.AppendLine($"Working set: {Environment.WorkingSet / (1024 * 1024)} MB");
            text.AppendLine($"Log file: {LogCentral.LogFilePath}");

            foreach (var handler in NeedMoreInfo?.GetInvocationList().OfType<EventHandler<LoggingInformationNeedMoreInfoEventArgs>>() ?? [])
            {
                var args = new LoggingInformationNeedMoreInfoEventArgs();
                try
                {
                    handler(null, args);
                }
                catch (Exception x)
                {
                    args.MoreInformation = $"(error while collecting: {x.Message})";
                }

                if (!string.IsNullOrEmpty(args.MoreInformation))
                {
                    text.AppendLine();
                    text.AppendLine(args.MoreInformation);
                }
            }

            return text.ToString();
        }
    }
}

public sealed class LoggingInformationNeedMoreInfoEventArgs : EventArgs
{
    public string? MoreInformation { get; set; }
}
