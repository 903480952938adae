using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>
/// The web fonts a project's pages load (those the layout and the articles use, and those tried in the editors), each
/// with the address of its stylesheet at the Google Fonts CSS API, where the catalogue's fonts come from.
/// </summary>
public sealed class WebFontsRenderUrlController
{
    private const string CssApiBaseUrl = @"https://fonts.googleapis.com/css?family=";

    private readonly WebProject _project;

    public WebFontsRenderUrlController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebFontUrlInformation[] CreateWebFontsUrlList() =>
        new ActuallyUsedFontsController(_project)
            .GetAllWebFontsThatNeedToBeIncluded(includeTemporaryFonts: true)
            .Select(f => f.Family!.Trim())
            .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
            .Select(f => new WebFontUrlInformation { Family = f, Url = CssApiBaseUrl + Uri.EscapeDataString(f).Replace(@"%20", @"+") })
            .ToArray();
}
