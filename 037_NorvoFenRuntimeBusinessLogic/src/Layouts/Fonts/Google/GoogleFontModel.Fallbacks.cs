using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;

public sealed partial class GoogleFontModel
{
    /// <summary>
    /// The family as a CSS font-family list with the generic family of its category as fallback:
    /// serif, sans-serif, monospace, cursive (handwriting and display); "'Open Sans', sans-serif".
    /// </summary>
    public string GetFamilyPlusFallbacks(WebProject? project)
    {
        var generic = (Category ?? string.Empty).ToLowerInvariant() switch
        {
            @"serif" => @"serif",
            @"monospace" => @"monospace",
            @"handwriting" or @"display" => @"cursive",
            _ => @"sans-serif",
        };
        return WebFontsQuotationHelper.EnsureQuotes($"{Family}, {generic}");
    }
}
