using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

/// <summary>Which web font a CSS font-family value names.</summary>
public static class FontsDetector
{
    /// <summary>
    /// The first family of the list (a bare name or "'Open Sans', sans-serif") that the pages must load as a web
    /// font (<see cref="BaseUsedFontsController.IsWebFont"/>), unquoted; null when it names none.
    /// </summary>
    public static string? CheckExtractWebFontFamily(string? fontFamilyList) =>
        WebFontsQuotationHelper.SplitFamilies(fontFamilyList).FirstOrDefault(BaseUsedFontsController.IsWebFont);
}
