using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>The addresses of a project's pages as the build lays them out (<see cref="SiteOutputMap"/>).</summary>
public sealed class WebPageController
{
    private readonly WebProject _project;

    public WebPageController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>
    /// The full address of the page: below the website's address for the published flavours, below the
    /// external preview server's address for the preview flavours; null for a page that is not built or
    /// when that address is not known.
    /// </summary>
    public string? GetAbsolutePageUrlOnWebServer(WebPage? page, Layout? layout, StoreInformation storeInformation)
    {
        if (page == null) return null;
        var path = _project.PageManager.GetRelativePageOutputFilePath(page, layout, storeInformation)?.FullName;
        if (string.IsNullOrEmpty(path)) return null;

        var baseUrl = (storeInformation ?? StoreInformation.All).OutputFlavor.IsPreview()
            ? _project.Context.PreviewOutputWebServerEnvironment?.ExternalPreviewBaseFullAbsoluteUrl
            : _project.SettingsGeneral.WwwAddressWithProtocol;
        return string.IsNullOrWhiteSpace(baseUrl) ? null : baseUrl!.TrimEnd('/') + "/" + path!.TrimStart('/');
    }

    /// <summary>The relative way from the page's output file up to the website's root ("", "../", "../../").</summary>
    public string GetPathToRoot(WebPage? page)
    {
        var path = page == null ? null : new SiteOutputMap(_project).GetRelativeOutputFilePath(page);
        if (string.IsNullOrEmpty(path)) return string.Empty;
        return string.Concat(Enumerable.Repeat("../", path!.Count(c => c == '/')));
    }
}
