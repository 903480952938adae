/*
 * Reads typed values from a parsed name/value dictionary. Every getter lowercases the key before
 * lookup, so only lowercase dictionary keys can match. Each getter returns the fallback when the
 * key is missing, and the typed getters also return it for blank or unparsable values. The string
 * getters undo line-break escaping and expand {rnd} through SimpleMessageHelper.
 */
namespace NorvoFen.HtmlImporter.MainConsole.Shared;

internal static class DictionaryReaderExtensions
{
    /// <summary>
    /// Both hex helpers return null for null or empty input instead of an empty value. Convert
    /// writes two uppercase hex characters per byte and throws FormatException on odd-length or
    /// non-hex input.
    /// </summary>
    public static string ByteArrayToHexString(byte[] value)
    {
        if (value is null || value.Length <= 0)
            return null;

        return Convert.ToHexString(value);
    }

    public static byte[] HexStringToByteArray(string value)
    {
        if (string.IsNullOrEmpty(value))
            return null;
        return Convert.FromHexString(value);
    }

    public static string GetString(
        this Dictionary<string, string> nameValues, string key,
        string? fallBack = null)
    {
        if (!nameValues.TryGetValue(key.ToLowerInvariant(), out var rawValue))
            return fallBack;

        return SimpleMessageHelper.ReplaceRandom(SimpleMessageHelper.DecodeMultiLine(rawValue));
    }

    public static string[] GetStrings(this Dictionary<string, string> nameValues,
        string keyPrefix)
    {
        var list = new List<string>();

        // Probes the bare prefix first, then prefix1, prefix2 and so on, stopping at the first
        // missing numbered key. Keys a, a1, a2 yield three values, and keys a1, a2 alone yield
        // two. A missing a1 ends the loop even if a2 exists.
        for (var idx = 0; ;)
        {
            var actualKey = idx > 0 ? keyPrefix + idx : keyPrefix;

            if (nameValues.TryGetValue(actualKey.ToLowerInvariant(), out var rawValue))
            {
                list.Add(SimpleMessageHelper.ReplaceRandom(SimpleMessageHelper.DecodeMultiLine(rawValue)));
                idx++;
                continue;
            }

            if (idx > 0)
                break;

            idx++;
        }

        return list.ToArray();
    }

    public static bool GetBool(this Dictionary<string, string> nameValues,
        string key, bool fallBack = false)
    {
        var rawValue = nameValues.TryGetValue(key.ToLowerInvariant(), out var _rawValue) ? _rawValue : null;
        if (string.IsNullOrWhiteSpace(rawValue))
            return fallBack;

        if (!bool.TryParse(rawValue, out var result))
            return fallBack;

        return result;
    }

    public static float GetFloat(this Dictionary<string, string> nameValues,
        string key, float fallBack = 0)
    {
        var rawValue = nameValues.TryGetValue(key.ToLowerInvariant(), out var _rawValue) ? _rawValue : null;
        if (string.IsNullOrWhiteSpace(rawValue))
            return fallBack;

        if (!float.TryParse(rawValue, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
            System.Globalization.CultureInfo.InvariantCulture, out var result))
            return fallBack;

        return result;
    }

    public static int GetInteger(this Dictionary<string, string> nameValues,
        string key, int fallBack = 0)
    {
        var rawValue = nameValues.TryGetValue(key.ToLowerInvariant(), out var _rawValue) ? _rawValue : null;
        if (string.IsNullOrWhiteSpace(rawValue))
            return fallBack;

        // Invariant culture with AllowThousands lets 1,000 parse as 1000, and an unparsable value
        // such as abc returns the fallback instead of throwing.
        if (!int.TryParse(rawValue, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
            System.Globalization.CultureInfo.InvariantCulture, out var result))
            return fallBack;

        return result;
    }
}
