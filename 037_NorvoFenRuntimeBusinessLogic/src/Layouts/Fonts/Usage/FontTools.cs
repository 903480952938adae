using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

public static class FontTools
{
    /// <summary>
    /// True for a CSS font size: a number (point as decimal separator) with one of <see cref="CssUnitHelper.AllowedCssUnits"/>
    /// or none; <paramref name="normalized"/> is it written plainly ("12.5px"), empty when not valid.
    /// </summary>
    public static bool IsValidFontSize(string? text, out string normalized)
    {
        normalized = string.Empty;
        if (string.IsNullOrWhiteSpace(text)) return false;
        var s = text.Trim();
        var unit = CssUnitHelper.AllowedCssUnits.OrderByDescending(u => u.Length)
            .FirstOrDefault(u => s.EndsWith(u, StringComparison.OrdinalIgnoreCase)) ?? string.Empty;
        if (!double.TryParse(s[..^unit.Length].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var number) || number < 0) return false;
        normalized = string.Format(CultureInfo.InvariantCulture, "{0}{1}", number, unit.ToLowerInvariant());
        return true;
    }
}
