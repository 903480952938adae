using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// After the layout editor closed, and after a website was created or imported: the web fonts the
/// project now uses (layout and articles) go into its web-font history, so that the font selections
/// offer them first. With a font provider, only the fonts of its catalogue count.
/// </summary>
public sealed class WebFontsAfterLayoutEditorCloseHandler
{
    private readonly WebProject _project;
    private readonly IWebFontsProvider? _fontsProvider;

    public WebFontsAfterLayoutEditorCloseHandler(WebProject project, IWebFontsProvider? fontsProvider = null)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _fontsProvider = fontsProvider;
    }

    public void CheckHandleLayoutEditorClose() => addUsedFontsToHistory();

    public void CheckHandleNewWebsiteCreatedOrImported() => addUsedFontsToHistory();

    private void addUsedFontsToHistory()
    {
        if (!_project.IsLoaded) return;

        var families = new ActuallyUsedFontsController(_project)
            .GetAllWebFontsThatNeedToBeIncluded()
            .Select(f => f.Family)
            .Where(f => !string.IsNullOrWhiteSpace(f))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();

        if (_fontsProvider != null)
        {
            var known = new HashSet<string>(_fontsProvider.AllFonts.Select(f => f.Family ?? string.Empty), StringComparer.OrdinalIgnoreCase);
            families = families.Where(f => known.Contains(WebFontsQuotationHelper.ExtractPrimaryFamily(f))).ToList();
        }

        var history = new WebProjectWebFontsHistoryController(_project.SettingsDynamic);
        // Added in reverse, so that the first used font ends up first.
        for (var i = families.Count - 1; i >= 0; i--)
        {
            history.AddUsedFontFamily(families[i]);
        }
    }
}
