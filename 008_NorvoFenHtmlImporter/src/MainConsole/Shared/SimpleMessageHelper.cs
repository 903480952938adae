/*
 * Escapes line breaks so a value fits on one name=value line, restores them on reading, and
 * expands the {rnd} placeholder.
 */
namespace NorvoFen.HtmlImporter.MainConsole.Shared;

internal static class SimpleMessageHelper
{
    public static string EncodeMultiLine(string text)
    {
        if (!string.IsNullOrEmpty(text))
            text = text.Replace(Environment.NewLine, """\n""");

        return text;
    }

    public static string DecodeMultiLine(string text)
    {
        if (!string.IsNullOrEmpty(text))
            text = text.Replace("""\n""", Environment.NewLine);

        return text;
    }

    /// <summary>
    /// Every {rnd} in one call receives the same current tick count.
    /// </summary>
    public static string ReplaceRandom(string text)
    {
        if (!string.IsNullOrEmpty(text))
            text = text.Replace("{rnd}", getRandomNumber().ToString(System.Globalization.CultureInfo.InvariantCulture));

        return text;
    }

    private static long getRandomNumber()
    {
        return DateTime.Now.Ticks;
    }
}
