using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;

/// <summary>
/// Records a page's current address in [PageUrlRewriteInfo] (once per address), so that the rules can
/// send it on when the page is renamed or moved later; the first fill of an activated project runs it
/// for every page.
/// </summary>
public sealed class UrlRewritingPageChangeController
{
    private readonly WebProject _project;

    public UrlRewritingPageChangeController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public void NotifyPageStored(WebPage page)
    {
        if (page == null || page.ID <= 0 || page.IsProjectFolder || string.IsNullOrWhiteSpace(page.UrlName)) return;
        _project.CheckThrowCanStoreContent();

        _project.PageManager.AddUrlRewriteInfo(page, page.UrlName);
        UrlRewritingSettings.SetDate(_project, UrlRewritingSettings.LastChangeDateSettingName, DateTime.UtcNow);
    }
}
