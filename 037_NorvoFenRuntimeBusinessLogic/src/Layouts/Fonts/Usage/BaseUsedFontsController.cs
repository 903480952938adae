using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

/// <summary>
/// The font families a project uses that the pages must load as web fonts: all but the generic CSS families
/// and the fonts every browser has (Arial, Georgia, Verdana ...).
/// </summary>
public abstract class BaseUsedFontsController
{
    private static readonly HashSet<string> _systemFamilies = new(StringComparer.OrdinalIgnoreCase)
    {
        @"serif", @"sans-serif", @"monospace", @"cursive", @"fantasy", @"system-ui", @"inherit", @"initial", @"unset",
        @"Arial", @"Helvetica", @"Verdana", @"Tahoma", @"Trebuchet MS", @"Georgia", @"Times New Roman", @"Times",
        @"Courier New", @"Courier", @"Segoe UI", @"Impact", @"Comic Sans MS", @"Lucida Console", @"Palatino Linotype",
    };

    protected BaseUsedFontsController(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    protected WebProject Project { get; }

    /// <summary>The fonts as this kind of use knows them.</summary>
    protected abstract IEnumerable<FontUsage> GetFontUsages();

    public static bool IsWebFont(string? family) => !string.IsNullOrWhiteSpace(family) && !_systemFamilies.Contains(family!.Trim());

    /// <summary>
    /// The web fonts of this use, plus the primary families of <paramref name="additionalFontFamilies"/> and, with
    /// <paramref name="includeTemporaryFonts"/>, those tried in the editors (<see cref="TemporaryUsedFontsController"/>); each once.
    /// </summary>
    public IEnumerable<FontUsage> GetAllWebFontsThatNeedToBeIncluded(IEnumerable<string>? additionalFontFamilies = null, bool includeTemporaryFonts = false)
    {
        var all = GetFontUsages()
            .Concat((additionalFontFamilies ?? Enumerable.Empty<string>())
                .Select(f => new FontUsage { Family = WebFontsQuotationHelper.ExtractPrimaryFamily(f), Kind = FontUsageKind.FontFamilyName }));
        if (includeTemporaryFonts && this is not TemporaryUsedFontsController)
            all = all.Concat(new TemporaryUsedFontsController(Project).GetAllWebFontsThatNeedToBeIncluded());
        return all.Where(f => IsWebFont(f.Family)).Distinct().ToArray();
    }
}
