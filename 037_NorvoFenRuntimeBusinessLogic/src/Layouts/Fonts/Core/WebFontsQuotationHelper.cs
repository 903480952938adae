namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>CSS font-family lists: family names with spaces are quoted ("'Open Sans', sans-serif").</summary>
public static class WebFontsQuotationHelper
{
    private static readonly char[] _quotes = { '\'', '"' };

    /// <summary>Each family of the list trimmed, a name with spaces in single quotes, others as they are; null gives "".</summary>
    public static string EnsureQuotes(this string? fontFamilyList) =>
        string.Join(@", ", SplitFamilies(fontFamilyList).Select(f => f.IndexOf(' ') >= 0 ? $"'{f}'" : f));

    /// <summary>The first family of the list without quotes ("" for none).</summary>
    public static string ExtractPrimaryFamily(string? fontFamilyList) => SplitFamilies(fontFamilyList).FirstOrDefault() ?? string.Empty;

    /// <summary>The families of the list, unquoted, empty ones left out.</summary>
    public static IEnumerable<string> SplitFamilies(string? fontFamilyList) =>
        (fontFamilyList ?? string.Empty).Split(',').Select(f => f.Trim().Trim(_quotes).Trim()).Where(f => f.Length > 0);
}
