using System.Text.RegularExpressions;

namespace NorvoFen.HtmlImporter.MainConsole.Shared;

internal static class StringToDictionaryParser
{
    public static Dictionary<string, string> Parse(string? raw)
    {
        // Splits on any line-break style, so CRLF, CR and LF input all parse the same way.
        var lines = Regex.Split(raw ?? string.Empty, "\r\n|\r|\n");
        return Parse(lines);
    }

    public static Dictionary<string, string> Parse(IEnumerable<string> rawLines)
    {
        var result = new Dictionary<string, string>();
        if (rawLines != null)
        {
            foreach (var rawLine in rawLines)
            {
                // Blank lines and lines starting with # are ignored as comments.
                if (!string.IsNullOrWhiteSpace(rawLine) && !rawLine.Trim().StartsWith("#"))
                {
                    // The line is split at the first '=' only, so values may contain '='. Because
                    // empty parts are removed, "key=" yields one part.
                    var parts = rawLine.Trim().Split('=', 2, StringSplitOptions.RemoveEmptyEntries);
                    // A later duplicate key overwrites an earlier one.
                    if (parts.Length == 2)
                        result[parts[0].Trim().ToLowerInvariant()] = SimpleMessageHelper.DecodeMultiLine(parts[1].Trim());
                    else
                        result[rawLine.Trim().ToLowerInvariant()] = SimpleMessageHelper.DecodeMultiLine(rawLine.Trim());
                }
            }
        }
        return result;
    }
}
