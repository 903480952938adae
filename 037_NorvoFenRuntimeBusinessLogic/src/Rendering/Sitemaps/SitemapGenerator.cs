using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;

/// <summary>
/// Where the sitemap.xml a build wrote (<see cref="SitemapController"/>) lies for a page's website in a flavour's output.
/// </summary>
public sealed class SitemapGenerator
{
    private readonly MySimplySingleArticleDummyRenderingCentral _renderingCentral;
    private readonly OutputFlavor _outputFlavor;

    public SitemapGenerator(MySimplySingleArticleDummyRenderingCentral renderingCentral, WebPage page, OutputFlavor outputFlavor)
    {
        _renderingCentral = renderingCentral ?? throw new ArgumentNullException(nameof(renderingCentral));
        _outputFlavor = outputFlavor;
    }

    /// <summary>The file, and its address as <see cref="WebPageFullUrlGenerator.GetFullLocalUrl"/> gives a page's (preview: through the preview server).</summary>
    public SitemapInfo GetSitemapInfo(WebPage page)
    {
        var file = new FileInfo(Path.Combine(_renderingCentral.GetOutputBaseFolder().FullName, SitemapController.FileName));
        var previewBaseUrl = _outputFlavor.IsPreview() ? page?.WebProject.Context.PreviewOutputWebServerEnvironment?.InternalPreviewBaseFullAbsoluteUrl : null;
        return new SitemapInfo
        {
            SitemapFilePath = file,
            SitemapUrl = _outputFlavor.IsPreview()
                ? string.IsNullOrWhiteSpace(previewBaseUrl) ? null : previewBaseUrl!.TrimEnd('/') + "/" + SitemapController.FileName
                : new Uri(file.FullName).AbsoluteUri,
        };
    }
}

/// <summary>The sitemap file of a website's output (it may not exist).</summary>
public sealed class SitemapInfo
{
    public FileInfo? SitemapFilePath { get; set; }

    /// <summary>Where this program reads the sitemap (null when the preview server is not running).</summary>
    public string? SitemapUrl { get; set; }
}
