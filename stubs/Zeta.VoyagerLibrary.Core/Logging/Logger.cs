// Stand-in for Zeta.VoyagerLibrary.Core.Logging.Logger of the maker's library (written from its
// callers): text helpers for log output.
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
}
