using System.Globalization;
using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

/// <summary>Reads and writes CSS lengths ("12px") and the CSS shorthand of several of them ("4px 8px").</summary>
public static class Padding4SelectHelper
{
    private static readonly Regex lengthPattern =
        new(@"^\s*(?<number>[-+]?(\d+([.,]\d*)?|[.,]\d+))?\s*(?<unit>[a-zA-Z%]*)\s*$", RegexOptions.Compiled);

    /// <summary>
    /// A CSS length as number and unit ("12px" gives 12 and "px", "auto" gives null and "auto");
    /// null for an empty text or one that is no length.
    /// </summary>
    public static Tuple<decimal?, string>? Split(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;
        var match = lengthPattern.Match(value!);
        if (!match.Success) return null;
        var numberText = match.Groups[@"number"].Value.Replace(',', '.');
        decimal? number = numberText.Length == 0 ? null : decimal.Parse(numberText, NumberStyles.Float, CultureInfo.InvariantCulture);
        return Tuple.Create(number, match.Groups[@"unit"].Value);
    }

    /// <summary>One CSS length from an editor's number and unit; null when the editor's text is empty (the side is not set).</summary>
    public static string? BuildOne(string? text, decimal value, string? unit) =>
        string.IsNullOrWhiteSpace(text) ? null : value.ToString(CultureInfo.InvariantCulture) + (unit ?? string.Empty).Trim();

    /// <summary>True when the text holds exactly <paramref name="count"/> lengths separated by spaces, each with a number.</summary>
    public static bool IsValid(string? text, int count)
    {
        var parts = SplitParts(text);
        return parts.Length == count && parts.All(p => Split(p)?.Item1 != null);
    }

    /// <summary>The four sides from CSS shorthand ("t", "t r", "t r b", "t r b l"); null for no text or a part that is no number with unit.</summary>
    public static Padding4SelectModel? ParseSingle(string? text)
    {
        var parts = SplitParts(text);
        if (parts.Length is < 1 or > 4 || parts.Any(p => Split(p)?.Item1 == null)) return null;
        var top = parts[0];
        var right = parts.Length > 1 ? parts[1] : top;
        var bottom = parts.Length > 2 ? parts[2] : top;
        var left = parts.Length > 3 ? parts[3] : right;
        return new Padding4SelectModel { PaddingTop = top, PaddingRight = right, PaddingBottom = bottom, PaddingLeft = left };
    }

    /// <summary>The CSS shorthand of the four sides (top right bottom left); a side that is not set is 0.</summary>
    public static string Build(Padding4SelectModel model) =>
        string.Join(@" ", new[] { model.PaddingTop, model.PaddingRight, model.PaddingBottom, model.PaddingLeft }.Select(orZero));

    internal static string orZero(string? value) => string.IsNullOrWhiteSpace(value) ? @"0" : value!.Trim();

    internal static string[] SplitParts(string? text) =>
        (text ?? string.Empty).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
}
