/*
 * Writes one key=value line per call, and each overload returns the builder so calls can chain.
 * These lines are what DictionaryReaderExtensions reads back, and only string values have their
 * line breaks escaped.
 */
using System.Text;

namespace NorvoFen.HtmlImporter.MainConsole.Shared;

internal static class StringBuilderPairExtensions
{
    public static StringBuilder AddIt(this StringBuilder sb, string key, string value)
    {
        sb.AppendLine($"{key}={SimpleMessageHelper.EncodeMultiLine(value)}");
        return sb;
    }

    /// <summary>
    /// Numbers entries from 1, so prefix url with two values writes url1 and url2, which GetStrings
    /// reads back.
    /// </summary>
    public static StringBuilder AddIt(this StringBuilder sb, string keyPrefix, IEnumerable<string> value)
    {
        var runningNumber = 1;
        foreach (var val1 in value)
        {
            sb.AppendLine($"{keyPrefix}{runningNumber}={SimpleMessageHelper.EncodeMultiLine(val1)}");
            runningNumber++;
        }
        return sb;
    }

    /// <summary>
    /// Invariant formatting writes a bool as True or False and a float such as 1.5 with a dot,
    /// which the invariant-culture parsers in GetBool and GetFloat accept.
    /// </summary>
    public static StringBuilder AddIt(this StringBuilder sb, string key, bool value)
    {
        sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", key, value));
        return sb;
    }

    public static StringBuilder AddIt(this StringBuilder sb, string key, float value)
    {
        sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", key, value));
        return sb;
    }

    public static StringBuilder AddIt(this StringBuilder sb, string key, int value)
    {
        sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", key, value));
        return sb;
    }
}
