// Stand-in for Zeta.VoyagerLibrary.Core.Logging.Logger of the maker's library (written from its
// callers): text helpers for log output, and the full text of an exception for error dialogs,
// clipboard and log files.
using System.Text;
using System.Text.RegularExpressions;

namespace Zeta.VoyagerLibrary.Core.Logging;

public static class Logger
{
    /// <summary>
    /// Puts indent before every line of the text ("a\nb" with "  " gives "  a\n  b").
    /// </summary>
    public static string IndentText(string? text, string indent)
    {
        if (string.IsNullOrEmpty(text)) return text ?? string.Empty;
        var lines = text!.Replace("\r\n", "\n").Split('\n');
        return string.Join(Environment.NewLine, lines.Select(line => indent + line));
    }

    /// <summary>
    /// Indents every line by the given number of spaces.
    /// </summary>
    public static string IndentText(string? text, int spaces) => IndentText(text, new string(' ', Math.Max(0, spaces)));

    /// <summary>
    /// When false, passwords in the texts made here ("Password=...", "pwd=..." as in connection
    /// strings) are masked; a program that wants them in its logs sets it.
    /// </summary>
    public static bool GloballyDisablePasswordProtection { get; set; }

    /// <summary>
    /// The full text of an exception: type, message and stack trace of it and of each inner
    /// exception (each of an aggregate), outermost first. Null gives an empty text.
    /// </summary>
    public static string MakeTraceMessage(Exception? exception)
    {
        if (exception == null) return string.Empty;

        var sb = new StringBuilder();
        append(sb, exception, 0);
        var text = sb.ToString().TrimEnd();
        return GloballyDisablePasswordProtection ? text : _password.Replace(text, "$1***");
    }

    private static readonly Regex _password = new(@"((?:password|pwd)\s*[=:]\s*)[^;\s""']+", RegexOptions.IgnoreCase);

    private static void append(StringBuilder sb, Exception exception, int level)
    {
        var indent = new string(' ', level * 4);
        sb.AppendLine(IndentText($"{exception.GetType().FullName}: {exception.Message}", indent));
        if (!string.IsNullOrEmpty(exception.StackTrace)) sb.AppendLine(IndentText(exception.StackTrace, indent));

        var inner = exception is AggregateException aggregate
            ? aggregate.InnerExceptions
            : exception.InnerException == null ? [] : (IEnumerable<Exception>)[exception.InnerException];
        foreach (var x in inner)
        {
            sb.AppendLine(IndentText("---> Inner exception:", indent));
            append(sb, x, level + 1);
        }
    }
}
