using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Full addresses of a page's built file: on this machine, and on the published website.</summary>
public static class WebPageFullUrlGenerator
{
    /// <summary>
    /// Where this program reads the page as built: for the preview flavours through the internal preview
    /// server, else as a file of the output folder; null for a page that is not built or when the preview
    /// server is not running.
    /// </summary>
    public static string? GetFullLocalUrl(WebPage? page, OutputFlavor outputFlavor)
    {
        var path = page == null ? null : new SiteOutputMap(page.WebProject).GetRelativeOutputFilePath(page);
        if (string.IsNullOrEmpty(path)) return null;

        if (outputFlavor.IsPreview())
        {
            var baseUrl = page!.WebProject.Context.PreviewOutputWebServerEnvironment?.InternalPreviewBaseFullAbsoluteUrl;
            return string.IsNullOrWhiteSpace(baseUrl) ? null : baseUrl!.TrimEnd('/') + "/" + path;
        }

        return new Uri(Path.Combine(page!.WebProject.SettingsOutput.GetOutputBaseFolder().FullName, path!)).AbsoluteUri;
    }

    /// <summary>The page's address on the published website (below the website's address); null when that is not known.</summary>
    public static string? GetFullFinalPublicUrl(WebPage? page) =>
        page == null ? null : new WebPageController(page.WebProject).GetAbsolutePageUrlOnWebServer(page, page.WebProject.GetLayout(false), new StoreInformation(OutputFlavor.Deploying));
}
